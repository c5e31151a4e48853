using UnityEngine ;

namespace Assets.Source.Modules.HUD {
    public class WeaponSystemMenu : MonoBehaviour {
        /// <summary>
        /// Shows the offensive weapon selection menu.
        /// </summary>
        public void startOffensiveWeaponSelectionMenu () {
            gameObject.SetActive( true );
        }
    }
}
