namespace Assets.Source.Modules.AssetsHandling {
    /// <summary>
    /// A data container that keeps its data in a save file.
    /// </summary>
    public interface ISave {
        void createSaveFile () ;
        void saveData () ;
    }
}
