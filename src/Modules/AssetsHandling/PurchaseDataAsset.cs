using UnityEngine ;

namespace Assets.Source.Modules.AssetsHandling {
    /// <summary>
    /// Data container of the purchases, loaded by DataManager.
    /// </summary>
    public class PurchaseDataAsset : ScriptableObject {
    }
}
