using UnityEngine ;

namespace Assets.Source.Modules.AssetsHandling {
    /// <summary>
    /// Data container of the menus, loaded by DataManager.
    /// </summary>
    public class GlobalGUIAssets : ScriptableObject {
    }
}
