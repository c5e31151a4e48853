using UnityEngine ;

namespace Assets.Source.Modules.HUD {
    public class CarsSystemMenu : MonoBehaviour {
        /// <summary>
        /// Shows the car selection menu.
        /// </summary>
        public void startCarSelectionMenu () {
            gameObject.SetActive( true );
        }
    }
}
