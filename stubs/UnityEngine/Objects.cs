// Stand-in for Unity's engine (UnityEngine): its objects, game objects and components, with the
// members the game's scripts and the start call. Not Unity: a plain replacement so the scripts run.
using System.Collections ;

namespace UnityEngine {
    public class Object {
        public string name { get; set; }
        internal bool destroyed ;

        /// <summary>
        /// As in Unity, a destroyed object equals null.
        /// </summary>
        public static bool operator == ( Object a , Object b ) => alive( a ) ? ReferenceEquals( a , b ) : !alive( b );
        public static bool operator != ( Object a , Object b ) => !( a == b );
        public override bool Equals ( object other ) => base.Equals( other );
        public override int GetHashCode () => base.GetHashCode();
        private static bool alive ( Object obj ) => obj is not null && !obj.destroyed;

        /// <summary>
        /// Keeps a root game object when the scene is unloaded.
        /// </summary>
        public static void DontDestroyOnLoad ( Object target ) {
            if ( target is GameObject gameObject ) gameObject.kept = true;
        }

        /// <summary>
        /// Destroys a game object with its components and children, or a single component.
        /// </summary>
        public static void DestroyImmediate ( Object obj ) {
            obj.destroyed = true;
            if ( obj is Component component ) component.gameObject.components.Remove( component );
            if ( obj is not GameObject gameObject ) return;
            Player.objects.Remove( gameObject );
            foreach ( Component part in gameObject.components ) part.destroyed = true;
            foreach ( Transform child in gameObject.transform.children.ToArray() ) DestroyImmediate( child.gameObject );
            gameObject.transform.parent = null;
        }

        /// <summary>
        /// The first live component of that type on an active game object, or null.
        /// </summary>
        public static Object FindObjectOfType ( System.Type type ) =>
            Player.objects.Where( g => g.activeInHierarchy ).SelectMany( g => g.components ).FirstOrDefault( type.IsInstanceOfType );
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new();
        internal bool kept ;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && ( transform.parent == null || transform.parent.gameObject.activeInHierarchy );
        public GameObject gameObject => this;

        /// <summary>
        /// Naming RectTransform among the components makes a UI object, whose transform is a RectTransform.
        /// </summary>
        public GameObject ( string name , params System.Type[] components ) {
            this.name = name;
            transform = components.Contains( typeof( RectTransform ) ) ? new RectTransform() : new Transform();
            attach( transform );
            Player.objects.Add( this );
        }

        public void SetActive ( bool value ) {
            activeSelf = value;
        }

        public T AddComponent<T> () where T : Component , new() => attach( new T() );

        public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();

        private T attach<T> ( T component ) where T : Component {
            component.gameObject = this;
            components.Add( component );
            return component;
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component {
        internal readonly List<Transform> children = new();
        private Transform parentTransform ;
        public Vector3 localPosition { get; set; }
        public int childCount => children.Count;

        public Transform parent {
            get => parentTransform;
            set {
                parentTransform?.children.Remove( this );
                parentTransform = value;
                value?.children.Add( this );
            }
        }

        public Transform GetChild ( int index ) => children[index];
    }

    public class RectTransform : Transform {
    }

    public class MonoBehaviour : Component {
        internal bool awoken ;
        internal bool started ;

        /// <summary>
        /// Runs the routine to its first yield now; the player loop resumes it.
        /// </summary>
        public void StartCoroutine ( IEnumerator routine ) {
            Player.resume( this , routine );
        }
    }

    public class ScriptableObject : Object {
        public static ScriptableObject CreateInstance ( System.Type type ) => ( ScriptableObject ) System.Activator.CreateInstance( type );
    }

    public class AudioClip : Object {
        /// <summary>
        /// A silent clip; the stand-in keeps only its name.
        /// </summary>
        public static AudioClip Create ( string name , int lengthSamples , int channels , int frequency , bool stream ) => new AudioClip { name = name };
    }

    public class AudioSource : Component {
        /// <summary>
        /// There is no sound device here: prints the clip it plays.
        /// </summary>
        public static void PlayClipAtPoint ( AudioClip clip , Vector3 position ) {
            System.Console.WriteLine( "[audio] playing " + clip.name );
        }
    }
}
