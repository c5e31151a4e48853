using UnityEngine ;

namespace Assets.Source.Core {
    public class AudioManager : MonoBehaviour {
        public static AudioManager instance ;
        /// <summary>
        /// Set by the scene.
        /// </summary>
        public AudioClip clickSoundMenu ;

        public void Awake () {
            instance = this ;
        }

        /// <summary>
        /// Plays the menu click; GUIManager calls it on every window return.
        /// </summary>
        public void spawnClickSoundMenu () {
            AudioSource.PlayClipAtPoint( clickSoundMenu , transform.localPosition );
        }
    }
}
