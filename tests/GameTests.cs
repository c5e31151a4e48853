/*
 * Checks the menu scene's behaviour through GUIManager, DataManager, GameManager and EventManager.
 * The constructor gives every test its own data folder through PERSISTENT_DATA_PATH, captures
 * console output in log and resets GUIManager's two static fields. launch then clears the player,
 * builds the scene and runs one frame. Assertions read active panel indexes through MenuScene,
 * check the save file, and search log for printed lines such as [audio], [open] and "oops, ".
 */
using Assets.Source.Base ;
using Assets.Source.Core ;
using Assets.Source.Modules.AssetsHandling ;
using Assets.Source.Modules.Car ;
using Assets.Source.Modules.HUD ;
using UnityEngine ;
using Xunit ;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>
/// The jobs of ../shared/JOBS.md, each on a fresh launch of the menu scene with its own data folder.
/// The scripts keep static state, so the tests run one at a time.
/// </summary>
public class GameTests {
    /// <summary>
    /// Console.SetOut sends everything Debug.Log, AudioSource.PlayClipAtPoint and
    /// Application.OpenURL print into this writer, so tests can search its text.
    /// </summary>
    private readonly StringWriter log = new();
    private readonly string saveFile ;

    public GameTests () {
        string dataPath = Directory.CreateTempSubdirectory().FullName;
        Environment.SetEnvironmentVariable( "PERSISTENT_DATA_PATH" , dataPath );
        // PersistentDataAssets saves to <data folder>/<asset name>.json, and the asset is named
        // PersistentData, as theSevenDataAssetsLoad asserts.
        saveFile = Path.Combine( dataPath , "PersistentData.json" );
        Console.SetOut( log );
        // These static fields outlive a test, so they are reset here; the tests expect the layout
        // a launch shows to follow loadingType.
        GUIManager.loadingType = 0;
        GUIManager.returnState = 0;
    }

    private static GUIManager launch () {
        Player.launch();
        GUIManager gui = MenuScene.build();
        // Awake and Start run only in this frame, so instances and the first layout exist only
        // after it.
        Player.frame();
        return gui;
    }

    [Fact]
    public void theFirstGameManagerIsKeptAndALaterOneDestroyed () {
        launch();
        GameManager first = GameManager.gameManager;
        // Setting timeScale to 0 lets the test see the frame below put it back to 1. The check
        // later == null holds because a destroyed Object compares equal to null.
        Time.timeScale = 0f;
        Player.unloadScene();
        GameManager later = new GameObject( "GameManager" ).AddComponent<GameManager>();
        Player.frame();
        Assert.True( first != null && later == null );
        Assert.Same( first , GameManager.gameManager );
        Assert.Equal( 1f , Time.timeScale );
    }

    [Fact]
    public void theSevenDataAssetsLoad () {
        // Reset first so that the 60 asserted below can only have been set by launch.
        Application.targetFrameRate = -1;
        launch();
        DataManager data = DataManager.instance;
        Assert.IsType<CarsDataAssets>( data.carsData );
        Assert.IsType<GlobalGUIAssets>( data.guiData );
        Assert.IsType<InputAssets>( data.inputData );
        Assert.IsType<WeaponsAssets>( data.weaponsData );
        Assert.IsType<PurchaseDataAsset>( data.purchaseDataAsset );
        Assert.IsType<LevelsDataAsset>( data.levelsDataAsset );
        Assert.Equal( "PersistentData" , data.persistentData.name );
        Assert.Equal( 60 , Application.targetFrameRate );
    }

    [Fact]
    public void onlyTheFirstLaunchWritesTheSaveFile () {
        launch();
        Assert.True( File.Exists( saveFile ) );
        File.Delete( saveFile );
        // This launch uses the same data folder, so anything the first launch left there, apart
        // from the deleted file, is still seen; no new save file is expected.
        launch();
        Assert.False( File.Exists( saveFile ) );
    }

    [Fact]
    public void quitGameSavesThenQuits () {
        GUIManager gui = launch();
        // Deleted first so that only quitGame can have written it again.
        File.Delete( saveFile );
        gui.quitGame();
        Assert.True( File.Exists( saveFile ) );
        Assert.False( Player.running );
    }

    [Fact]
    public void theMenuLayoutFollowsTheLoadingType () {
        GUIManager gui = launch();
        Assert.Equal( new[] { 1 , 8 } , MenuScene.activePanels( gui ) );
        Assert.Equal( 1 , GUIManager.loadingType );

        // With loadingType 2 the tests expect the garage, panel 3, with its car menu shown; each
        // launch, and disableLogIn, leave loadingType at 1.
        GUIManager.loadingType = 2;
        gui = launch();
        Assert.Equal( new[] { 3 , 8 } , MenuScene.activePanels( gui ) );
        Assert.True( gui.carSystemMenu.gameObject.activeSelf );
        Assert.Equal( 1 , GUIManager.loadingType );

        GUIManager.loadingType = 0;
        gui.disableLogIn();
        Assert.Equal( 1 , GUIManager.loadingType );
    }

    [Fact]
    public void theGarageWithNoCarMenuIsLoggedAndStillSwitches () {
        GUIManager gui = launch();
        // With no car menu, the tests expect the error to be logged through Debug.Log and the
        // panel still to switch to 3.
        gui.carSystemMenu = null;
        gui.setReturnState( 2 );
        gui.loadReturnState();
        Assert.Equal( new[] { 3 , 8 } , MenuScene.activePanels( gui ) );
        Assert.Contains( "oops, " , log.ToString() );
    }

    [Fact]
    public void theCoinShopShowsOnlyItsTabs () {
        GUIManager gui = launch();
        // SpeedStat is hidden first, so the last assertion shows that loadCoinsPanel shows it
        // again; CarsTabPanel is expected to stay hidden.
        gui.panels[8].transform.GetChild( 0 ).gameObject.SetActive( false );
        gui.loadCoinsPanel();
        Assert.Equal( new[] { 6 , 8 } , MenuScene.activePanels( gui ) );
        Assert.Equal( new[] { "CoinsTabPanel" , "TabsButtonsPanel" , "BackButton" , "Title" } , MenuScene.activeChildren( gui.panels[6] ) );
        Assert.Equal( new[] { "SpeedStat" , "CoinsStat" } , MenuScene.activeChildren( gui.panels[8] ) );
    }

    [Fact]
    public void theReturnStateRestoresTheLastWindow () {
        GUIManager.loadingType = 2;
        GUIManager gui = launch();
        // Opening the coin shop does not change the state saved from the garage, so returnState
        // stays 2.
        gui.updateReturnState();
        gui.loadCoinsPanel();
        gui.updateReturnState();
        Assert.Equal( 2 , GUIManager.returnState );

        // Each pair maps a return state to the panel it restores: 2 to the garage 3, 1 to the
        // levels 2, 3 to the weapons 4, and 0 to the main menu 1.
        foreach ( (int state , int panel) in new[] { (2 , 3) , (1 , 2) , (3 , 4) , (0 , 1) } )
        {
            gui.setReturnState( state );
            gui.loadReturnState();
            Assert.Equal( new[] { panel , 8 } , MenuScene.activePanels( gui ) );
            Assert.Equal( 0 , GUIManager.returnState );
            gui.updateReturnState();
            Assert.Equal( state , GUIManager.returnState );
        }
        Assert.True( gui.weaponsSystemMenu.gameObject.activeSelf );
        // One click sound per return makes four, counted as the number of pieces the split yields
        // minus one.
        Assert.Equal( 4 , log.ToString().Split( "[audio] playing MenuClick" ).Length - 1 );
    }

    [Fact]
    public void aReturnStateOutOfRangeChangesNothing () {
        GUIManager gui = launch();
        // 4 lies outside the states 0 to 3 used above, so layout, returnState and sound are all
        // expected to stay unchanged.
        gui.setReturnState( 4 );
        gui.loadReturnState();
        Assert.Equal( new[] { 1 , 8 } , MenuScene.activePanels( gui ) );
        Assert.Equal( 4 , GUIManager.returnState );
        Assert.DoesNotContain( "[audio]" , log.ToString() );
    }

    [Fact]
    public void theRateUsPromptSlidesInAndBackUp () {
        GUIManager gui = launch();
        float y () => gui.rateUsPanel.GetComponent<RectTransform>().localPosition.y;
        // The prompt starts above the middle of the 720-high screen, that is above y 360, and is
        // expected to reach -150 within 3 s.
        Assert.True( y() > Screen.height / 2 );
        Player.run( 3f );
        Assert.Equal( -150f , y() , 0.5f );

        gui.rateGameAction();
        Assert.Contains( "[open] https://play.google.com/store/apps/details?id=" , log.ToString() );
        // After rateGameAction it is expected to stay down for at least 1.9 s, then rise to 360 +
        // 155 = 515.
        Player.run( 1.9f );
        Assert.Equal( -150f , y() , 0.5f );
        Player.run( 3f );
        Assert.Equal( Screen.height / 2 + 155 , y() , 0.5f );

        gui.moreGames();
        Assert.Contains( "[open] market://search?q=pub:" , log.ToString() );
    }

    [Fact]
    public void eachEventReachesEverySubscriber () {
        List<object> heard = new();
        GameObject finishLine = new GameObject( "FinishLine" );
        EventManager.onRespawnRequest respawn = () => heard.Add( "respawn" );
        EventManager.onPurchasedStats stats = ( car , type ) => heard.Add( (car , type) );
        EventManager.onPurchasedCar purchasedCar = car => heard.Add( car );
        EventManager.onPurchasedWeaponUpgrade upgrade = weapon => heard.Add( ("upgrade" , weapon) );
        EventManager.onPurchasedWeapon purchasedWeapon = weapon => heard.Add( ("weapon" , weapon) );
        EventManager.onFinish otherLine = () => new GameObject( "OtherLine" );
        EventManager.onFinish lastLine = () => finishLine;
        EventManager.onRespawnClickedEvent += respawn;
        // Added twice, so it runs twice and "respawn" is heard twice.
        EventManager.onRespawnClickedEvent += respawn;
        EventManager.onPurchasedStatsEvent += stats;
        EventManager.onPurchasedCarEvent += purchasedCar;
        EventManager.onPurchasedWeaponUpgradeEvent += upgrade;
        EventManager.onPurchasedWeaponEvent += purchasedWeapon;
        EventManager.onFinishCrossedEvent += otherLine;
        EventManager.onFinishCrossedEvent += lastLine;

        EventManager.onRespawnRequestAction();
        EventManager.onPurchasedAction( ( CarData.CAR ) 2 , ( PurchaseCarUpgradeButton.CAR_STATS_TYPE ) 1 );
        EventManager.onPurchasedCarAction( ( CarData.CAR ) 3 );
        EventManager.onPurchasedWeaponUpgradeAction( ( BaseWeapon.WEAPON ) 4 );
        EventManager.onPurchasedWeaponAction( ( BaseWeapon.WEAPON ) 5 );
        // A multicast delegate returns its last handler's value, so finishLine wins over the
        // OtherLine object.
        GameObject crossed = EventManager.onFinishLineCrossedFunc();

        // Every handler is removed because the events are static and would otherwise reach later
        // tests.
        EventManager.onRespawnClickedEvent -= respawn;
        EventManager.onRespawnClickedEvent -= respawn;
        EventManager.onPurchasedStatsEvent -= stats;
        EventManager.onPurchasedCarEvent -= purchasedCar;
        EventManager.onPurchasedWeaponUpgradeEvent -= upgrade;
        EventManager.onPurchasedWeaponEvent -= purchasedWeapon;
        EventManager.onFinishCrossedEvent -= otherLine;
        EventManager.onFinishCrossedEvent -= lastLine;
        Assert.Equal( new object[] { "respawn" , "respawn" , (( CarData.CAR ) 2 , ( PurchaseCarUpgradeButton.CAR_STATS_TYPE ) 1) ,
            ( CarData.CAR ) 3 , ("upgrade" , ( BaseWeapon.WEAPON ) 4) , ("weapon" , ( BaseWeapon.WEAPON ) 5) } , heard );
        Assert.Same( finishLine , crossed );
    }

    [Fact]
    public void anEventWithNoSubscriberThrows () {
        // This holds only while no other test leaves a handler subscribed.
        Assert.Throws<NullReferenceException>( () => EventManager.onRespawnRequestAction() );
        Assert.Throws<NullReferenceException>( () => EventManager.onFinishLineCrossedFunc() );
    }
}
