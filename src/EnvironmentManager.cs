/*
 * Holds a scene reference to the current room; Awake does nothing.
 */
using Assets.Source.Core ;
using UnityEngine ;

namespace Assets.Source.Core {
    public class EnvironmentManager : MonoBehaviour {
        public GameObject currentRoom ;

        public void Awake () {
        }
    }
}
