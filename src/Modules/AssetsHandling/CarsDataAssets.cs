using UnityEngine ;

namespace Assets.Source.Modules.AssetsHandling {
    /// <summary>
    /// Data container of the cars, loaded by DataManager.
    /// </summary>
    public class CarsDataAssets : ScriptableObject {
    }
}
