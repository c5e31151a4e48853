using UnityEngine ;

namespace Assets.Source.Modules.AssetsHandling {
    /// <summary>
    /// Data container of the weapons, loaded by DataManager.
    /// </summary>
    public class WeaponsAssets : ScriptableObject {
    }
}
