using UnityEngine ;

namespace Assets.Source.Modules.AssetsHandling {
    /// <summary>
    /// Data container of the levels, loaded by DataManager.
    /// </summary>
    public class LevelsDataAsset : ScriptableObject {
    }
}
