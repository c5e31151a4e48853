/*
 * Builds a fresh copy of the menu scene and returns its GUIManager. It makes four manager objects,
 * then a canvas whose GUIManager gets nine panels, two hidden selection menus, coin-shop and stats
 * children and the rate-us objects, all wired before any frame runs Awake. activePanels and
 * activeChildren read back what is active, so the start program and the tests can print or compare
 * the screen.
 */
using Assets.Source.Core ;
using Assets.Source.Modules.HUD ;
using UnityEngine ;

/// <summary>
/// The menu scene as Unity would load it: its objects built and their fields set before any Awake.
/// </summary>
public static class MenuScene {
    /// <summary>
    /// Each name's index is that panel's index in gui.panels. build, printScreen and the tests
    /// refer to panels 3, 4, 6 and 8 by number, so reordering the names shifts them.
    /// </summary>
    public static readonly string[] panelNames = { "Panel0" , "MainMenuPanel" , "LevelsPanel" , "GaragePanel" , "WeaponsPanel" ,
        "Panel5" , "CoinsPanel" , "Panel7" , "StatsPanel" };

    public static GUIManager build () {
        new GameObject( "GameManager" ).AddComponent<GameManager>();
        new GameObject( "DataManager" ).AddComponent<DataManager>();
        new GameObject( "EnvironmentManager" ).AddComponent<EnvironmentManager>().currentRoom = new GameObject( "Room" );
        // 4410 samples at 44100 Hz make a tenth of a second of mono sound. Its name, MenuClick, is
        // what AudioManager prints when it plays, and the tests count those lines.
        new GameObject( "AudioManager" ).AddComponent<AudioManager>().clickSoundMenu = AudioClip.Create( "MenuClick" , 4410 , 1 , 44100 , false );

        Transform canvas = new GameObject( "Canvas" , typeof( RectTransform ) ).transform;
        GUIManager gui = canvas.gameObject.AddComponent<GUIManager>();
        gui.panels = panelNames.Select( name => uiObject( name , canvas ) ).ToArray();
        gui.carSystemMenu = uiObject( "CarsSystemMenu" , gui.panels[3].transform ).AddComponent<CarsSystemMenu>();
        gui.weaponsSystemMenu = uiObject( "WeaponSystemMenu" , gui.panels[4].transform ).AddComponent<WeaponSystemMenu>();
        // Both menus start hidden, so one shows only when its start method activates it.
        gui.carSystemMenu.gameObject.SetActive( false );
        gui.weaponsSystemMenu.gameObject.SetActive( false );
        foreach ( string child in new[] { "CoinsTabPanel" , "TabsButtonsPanel" , "BackButton" , "Title" , "CarsTabPanel" } )
            uiObject( child , gui.panels[6].transform );
        uiObject( "SpeedStat" , gui.panels[8].transform );
        uiObject( "CoinsStat" , gui.panels[8].transform );

        gui.rateUsPanel = uiObject( "RateUsPanel" , canvas );
        gui.ratePanelLocater = uiObject( "RatePanelLocater" , canvas ).transform;
        gui.ratePanelLocater.localPosition = new Vector3( 0 , -150 , 0 );
        return gui;
    }

    /// <summary>
    /// The indexes of the active panels.
    /// </summary>
    public static int[] activePanels ( GUIManager gui ) => Enumerable.Range( 0 , gui.panels.Length ).Where( i => gui.panels[i].activeSelf ).ToArray();

    /// <summary>
    /// The names of a panel's active children.
    /// </summary>
    public static string[] activeChildren ( GameObject panel ) => Enumerable.Range( 0 , panel.transform.childCount )
        .Select( panel.transform.GetChild ).Where( c => c.gameObject.activeSelf ).Select( c => c.gameObject.name ).ToArray();

    /// <summary>
    /// A RectTransform lets GetComponent&lt;RectTransform&gt;() find the rate-us position. Setting
    /// parent appends to the parent's children, so GetChild order follows the order of these calls.
    /// </summary>
    private static GameObject uiObject ( string name , Transform parent ) {
        GameObject uiObject = new GameObject( name , typeof( RectTransform ) );
        uiObject.transform.parent = parent;
        return uiObject;
    }
}
