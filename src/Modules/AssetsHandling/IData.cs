namespace Assets.Source.Modules.AssetsHandling {
    /// <summary>
    /// A data container that prepares its data when DataManager loads it.
    /// </summary>
    public interface IData {
        void initData () ;
    }
}
