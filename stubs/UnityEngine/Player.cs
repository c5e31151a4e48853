// Stand-in for Unity's engine (UnityEngine): the player loop that Unity runs and no script calls,
// with game time and coroutines. Not Unity: a plain replacement so the scripts run.
using System.Collections ;
using System.Reflection ;

namespace UnityEngine {
    public static class Player {
        internal static readonly List<GameObject> objects = new();
        private static readonly List<(MonoBehaviour owner , IEnumerator routine , float resumeAt)> coroutines = new();

        /// <summary>
        /// False once Application.Quit is called; the player then runs no more frames.
        /// </summary>
        public static bool running { get; internal set; }

        /// <summary>
        /// Starts the player afresh, as a new launch: nothing of an earlier run stays.
        /// </summary>
        public static void launch () {
            foreach ( GameObject gameObject in objects.ToArray() ) Object.DestroyImmediate( gameObject );
            coroutines.Clear();
            Time.time = 0f;
            Time.timeScale = 1f;
            running = true;
        }

        /// <summary>
        /// Destroys what DontDestroyOnLoad did not keep, as loading another scene does.
        /// </summary>
        public static void unloadScene () {
            foreach ( GameObject gameObject in objects.ToArray() )
                if ( gameObject.transform.parent == null && !gameObject.kept ) Object.DestroyImmediate( gameObject );
        }

        /// <summary>
        /// One frame: Awake then Start for new behaviours, game time advanced by 1/60 s times timeScale,
        /// Update on active behaviours, then the coroutines whose wait is over.
        /// </summary>
        public static void frame () {
            if ( !running ) return;
            MonoBehaviour[] behaviours = objects.SelectMany( g => g.components ).OfType<MonoBehaviour>().ToArray();
            foreach ( MonoBehaviour behaviour in behaviours.Where( b => !b.awoken && live( b ) ) ) {
                behaviour.awoken = true;
                send( behaviour , "Awake" );
            }
            foreach ( MonoBehaviour behaviour in behaviours.Where( b => !b.started && live( b ) ) ) {
                behaviour.started = true;
                send( behaviour , "Start" );
            }
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            foreach ( MonoBehaviour behaviour in behaviours.Where( b => b.started && live( b ) ) ) send( behaviour , "Update" );
            foreach ( var coroutine in coroutines.ToArray() ) {
                if ( coroutine.resumeAt > Time.time && !coroutine.owner.destroyed ) continue;
                coroutines.Remove( coroutine );
                if ( !coroutine.owner.destroyed ) resume( coroutine.owner , coroutine.routine );
            }
        }

        /// <summary>
        /// Runs the frames of that many seconds of game time at 60 frames a second.
        /// </summary>
        public static void run ( float seconds ) {
            for ( int i = 0 ; i < System.Math.Round( seconds * 60f ) ; i++ ) frame();
        }

        internal static void resume ( MonoBehaviour owner , IEnumerator routine ) {
            if ( !routine.MoveNext() ) return;
            float wait = routine.Current is WaitForSeconds seconds ? seconds.seconds : 0f;
            coroutines.Add( (owner , routine , Time.time + wait) );
        }

        private static bool live ( MonoBehaviour behaviour ) => !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;

        /// <summary>
        /// Calls the behaviour's own message method if it has one; like Unity, logs what it throws.
        /// </summary>
        private static void send ( MonoBehaviour behaviour , string message ) {
            try {
                behaviour.GetType().GetMethod( message , BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic )?.Invoke( behaviour , null );
            } catch ( TargetInvocationException err ) {
                Debug.Log( err.InnerException );
            }
        }
    }

    public static class Time {
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public class WaitForSeconds {
        internal readonly float seconds ;

        public WaitForSeconds ( float seconds ) {
            this.seconds = seconds;
        }
    }
}
