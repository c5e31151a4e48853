// The start: plays Unity's part. Builds the menu scene, runs its frames at 60 a second of game time,
// and passes the player's clicks on from standard input, a line each:
//   Type.method [int]   calls that public method of the scene's object of that type, as a button does
//   wait S              runs S seconds of frames
//   load                loads the menu scene again
// After each line it prints the screen. It ends at the end of its input or when the game quits.
using System.Globalization ;
using Assets.Source.Core ;
using UnityEngine ;

Player.launch();
MenuScene.build();
Player.frame();
printScreen();

string line ;
while ( Player.running && ( line = Console.ReadLine() ) != null ) {
    string[] words = line.Split( ' ' , StringSplitOptions.RemoveEmptyEntries );
    if ( words.Length == 0 ) continue;
    Console.WriteLine( "> " + line );
    if ( words[0] == "wait" ) {
        Player.run( float.Parse( words[1] , CultureInfo.InvariantCulture ) );
    } else {
        if ( words[0] == "load" ) {
            Player.unloadScene();
            MenuScene.build();
        } else {
            click( words );
        }
        Player.frame();
    }
    printScreen();
}

static void click ( string[] words ) {
    string[] call = words[0].Split( '.' );
    Type type = typeof( GUIManager ).Assembly.GetTypes().FirstOrDefault( t => t.Name == call[0] );
    var target = type == null ? null : UnityEngine.Object.FindObjectOfType( type );
    var method = call.Length == 2 ? type?.GetMethod( call[1] ) : null;
    if ( target == null || method == null ) {
        Console.WriteLine( "no such button: " + words[0] );
        return;
    }
    try {
        method.Invoke( target , words.Skip( 1 ).Select( word => ( object ) int.Parse( word ) ).ToArray() );
    } catch ( Exception err ) {
        Console.WriteLine( err.InnerException ?? err );
    }
}

static void printScreen () {
    GameObject[] panels = GUIManager.instance.panels;
    Console.WriteLine( "panels: " + string.Join( ", " , MenuScene.activePanels( GUIManager.instance ).Select( i => i + " " + panels[i].name ) ) );
    foreach ( int i in new[] { 6 , 8 } )
        Console.WriteLine( "  panel " + i + " children: " + string.Join( ", " , MenuScene.activeChildren( panels[i] ) ) );
    Console.WriteLine( "  rate-us y: " + GUIManager.instance.rateUsPanel.GetComponent<RectTransform>().localPosition.y.ToString( "0.0" , CultureInfo.InvariantCulture ) );
}
