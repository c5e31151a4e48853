using UnityEngine ;

namespace Assets.Source.Modules.AssetsHandling {
    /// <summary>
    /// Data container of the input, loaded by DataManager.
    /// </summary>
    public class InputAssets : ScriptableObject {
    }
}
