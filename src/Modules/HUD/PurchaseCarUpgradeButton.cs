using UnityEngine ;

namespace Assets.Source.Modules.HUD {
    /// <summary>
    /// The button that buys a car's stats upgrade; EventManager raises its purchase.
    /// </summary>
    public class PurchaseCarUpgradeButton : MonoBehaviour {
        public enum CAR_STATS_TYPE {
        }
    }
}
