// Stand-in for Unity's engine (UnityEngine): application, screen, saved preferences, resources, JSON,
// log and maths, with the members the game's scripts call. Not Unity: a plain replacement so they run.
using System.Reflection ;
using System.Text.Json ;

namespace UnityEngine {
    public static class Application {
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// The folder PERSISTENT_DATA_PATH names, else ~/.config/unity3d/Assembly-CSharp; made if missing.
        /// </summary>
        public static string persistentDataPath => Directory.CreateDirectory( System.Environment.GetEnvironmentVariable( "PERSISTENT_DATA_PATH" )
            ?? Path.Combine( System.Environment.GetFolderPath( System.Environment.SpecialFolder.ApplicationData ) , "unity3d" , "Assembly-CSharp" ) ).FullName;

        /// <summary>
        /// There is no browser here: prints the address it would open.
        /// </summary>
        public static void OpenURL ( string url ) {
            System.Console.WriteLine( "[open] " + url );
        }

        public static void Quit () {
            System.Console.WriteLine( "[quit]" );
            Player.running = false;
        }
    }

    public static class Screen {
        /// <summary>
        /// The stand-in window is 1280 by 720.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    /// <summary>
    /// Kept as key=value lines in PlayerPrefs.txt under persistentDataPath, read and written on each call.
    /// </summary>
    public static class PlayerPrefs {
        private static string file => Path.Combine( Application.persistentDataPath , "PlayerPrefs.txt" );

        private static Dictionary<string , string> read () =>
            File.Exists( file ) ? File.ReadLines( file ).Select( l => l.Split( '=' , 2 ) ).ToDictionary( p => p[0] , p => p[1] ) : new();

        public static bool HasKey ( string key ) => read().ContainsKey( key );

        public static void SetInt ( string key , int value ) {
            Dictionary<string , string> prefs = read();
            prefs[key] = value.ToString();
            File.WriteAllLines( file , prefs.Select( p => p.Key + "=" + p.Value ) );
        }
    }

    public static class Resources {
        /// <summary>
        /// Reads Resources/&lt;path&gt;.asset beside the built game: the class that m_EditorClassIdentifier
        /// names (assembly::class) is created and given m_Name. Null where no such asset is.
        /// </summary>
        public static Object Load ( string path ) {
            string file = Path.Combine( System.AppContext.BaseDirectory , "Resources" , path + ".asset" );
            if ( !File.Exists( file ) ) return null;
            Dictionary<string , string> fields = File.ReadLines( file ).Select( l => l.Trim().Split( ": " , 2 ) )
                .Where( p => p.Length == 2 ).ToDictionary( p => p[0] , p => p[1] );
            string[] script = fields["m_EditorClassIdentifier"].Split( "::" );
            System.Type type = System.AppDomain.CurrentDomain.GetAssemblies().First( a => a.GetName().Name == script[0] ).GetType( script[1] , true );
            ScriptableObject asset = ScriptableObject.CreateInstance( type );
            asset.name = fields["m_Name"];
            return asset;
        }
    }

    /// <summary>
    /// Public fields only, as Unity's JsonUtility writes them.
    /// </summary>
    public static class JsonUtility {
        private static FieldInfo[] fields ( object obj ) => obj.GetType().GetFields( BindingFlags.Instance | BindingFlags.Public );

        public static string ToJson ( object obj ) => JsonSerializer.Serialize( fields( obj ).ToDictionary( f => f.Name , f => f.GetValue( obj ) ) );

        public static void FromJsonOverwrite ( string json , object objectToOverwrite ) {
            using JsonDocument document = JsonDocument.Parse( json );
            foreach ( FieldInfo field in fields( objectToOverwrite ) )
                if ( document.RootElement.TryGetProperty( field.Name , out JsonElement value ) )
                    field.SetValue( objectToOverwrite , value.Deserialize( field.FieldType ) );
        }
    }

    public static class Debug {
        public static void Log ( object message ) {
            System.Console.WriteLine( message );
        }
    }

    public static class Mathf {
        /// <summary>
        /// Moves current toward target as a critically damped spring over Time.deltaTime, reaching it in
        /// about smoothTime; velocity carries the spring's speed from call to call.
        /// </summary>
        public static float SmoothDamp ( float current , float target , ref float currentVelocity , float smoothTime ) {
            float omega = 2f / System.Math.Max( 0.0001f , smoothTime );
            float change = current - target;
            float impulse = ( currentVelocity + omega * change ) * Time.deltaTime;
            float decay = System.MathF.Exp( -omega * Time.deltaTime );
            currentVelocity = ( currentVelocity - omega * impulse ) * decay;
            return target + ( change + impulse ) * decay;
        }
    }

    public struct Vector3 {
        public float x ;
        public float y ;
        public float z ;

        public Vector3 ( float x , float y , float z ) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class HeaderAttribute : System.Attribute {
        public HeaderAttribute ( string header ) {
        }
    }
}
