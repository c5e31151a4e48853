/*
 * Keeps one GameManager alive across scene loads: the first to wake is stored and marked
 * DontDestroyOnLoad, and any later one is destroyed at once.
 */
using Assets.Source.Core ;
using UnityEngine ;

namespace Assets.Source.Core {
    public class GameManager : MonoBehaviour {

        public static GameManager gameManager ;

        public void Awake () {
            persistInGame();

            // Also runs for a destroyed duplicate, so each scene load that brings one resets the
            // time scale to normal.
            Time.timeScale = 1f ;
        }

        private void persistInGame () {
            if ( gameManager == null )
            {
                gameManager = this ;
                DontDestroyOnLoad(this.gameObject );
            }
            else
            {
                DestroyImmediate( this.gameObject );
            }
        }
        
        public void Start () {
          
        }
    }
}
