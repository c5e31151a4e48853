namespace Assets.Source.Base {
    /// <summary>
    /// The weapons of the game; EventManager names a weapon by WEAPON.
    /// </summary>
    public class BaseWeapon {
        public enum WEAPON {
        }
    }
}
