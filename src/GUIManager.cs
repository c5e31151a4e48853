/*
 * Switches menu panels on and off by fixed array positions and slides a rate-us panel in and out.
 * The static loadingType and returnState keep their values when this component is rebuilt, so a
 * later load of the menu opens at the window chosen earlier. Start reads loadingType, and
 * updateReturnState records which window is open so that loadReturnState can restore it and fall
 * back to the main window. Every layout method keeps panel 8 active. Update eases the rate panel's
 * height each frame toward a target chosen by showPanel.
 */
using System.Collections ;
using System.Collections.Generic ;
using KGFUtils.Settings ;
using Assets.Source.Core ;
using Assets.Source.Modules.HUD ;
using UnityEngine ;

namespace Assets.Source.Core {
    public class GUIManager : MonoBehaviour {
        public GameObject[] panels ;
        public GameObject rateUsPanel ;
        public Transform ratePanelLocater ;

        /// <summary>
        /// Read once in Start: 0 shows the log-in layout, 1 the main menu and 2 the garage. Both 0
        /// and 2 fall back to 1 after use, so they affect only the next load.
        /// </summary>
        public static int loadingType = 0;
        /// <summary>
        /// Codes 1, 2 and 3 stand for the windows at panels 2, 3 and 4; 0 is the main window.
        /// </summary>
        public static int returnState = 0;

        [Header("Ugly references")]
        public CarsSystemMenu carSystemMenu ;
        public WeaponSystemMenu weaponsSystemMenu ;
        

        private Vector3 hiddenPos ;
        private Vector3 shownPos ;
        /// <summary>
        /// Only y is animated; x plays no part because the panel is always placed at x 0.
        /// </summary>
        private Vector3 currentPos ;
        public bool showPanel ;

        public static GUIManager instance = null ;
        /// <summary>
        /// SmoothDamp velocity shared by showing and hiding, so reversing mid-slide starts from the
        /// current speed rather than from rest.
        /// </summary>
        private float velocityTrans = 0f ;
        public void Awake () {
            instance = this ;

            // Missing menus are only logged here. The later calls into them are wrapped in try
            // blocks that log the exception instead of stopping the layout change.
            if ( carSystemMenu == null )
            {
                Debug.Log( "Cars system menu is not assigned" );
            }

            if ( weaponsSystemMenu == null)
            {
                Debug.Log("Weapons system menu is not assigned");
            }
        }

        public void Start () {
           decideLoadType();
           setInitialiPositionRateButton();
           // Runs on every Start, so the rate panel slides in each time this menu loads.
           showRateUsPanel();
        }


        public void Update () {      
            updateRateUsPanelLocation();
        }

        private void loadPanelsBegin () {
            if ( panels.Length > 0 )
            {
                for ( int i = 0 ; i < panels.Length ; i++ )
                {
                    // Same layout as loadPanelsNormal: panel 1 plus the always-on panel 8.
                    if ( i == 1 || i == 8)
                    {
                        panels[i].SetActive( true );
                    }
                    else
                    {
                        panels[i].SetActive( false );
                    }
                }
            }
        }

        private void loadPanelsGarage () {
            if ( panels.Length > 0 )
            {
                for ( int i = 0 ; i < panels.Length ; i++ )
                {
                    if ( i == 3 || i == 8)
                    {
                        panels[i].SetActive(true);
                    }
                    else
                    {
                        panels[i].SetActive(false);
                    }
                }
            }

            try {
                // Called after panel 3 is switched on. Any exception, for example from an
                // unassigned menu, is logged, and the panel layout already set is kept.
                carSystemMenu.startCarSelectionMenu();
            }catch(System.Exception err)
            {
                Debug.Log("oops, " + err.Message ) ;
            }
        }

        private void loadPanelsNormal () {
            if ( panels.Length > 0 )
            {
                for ( int i = 0 ; i < panels.Length ; i++ )
                {
                    if ( i == 1 || i == 8)
                    {
                        panels[i].SetActive( true );
                    }
                    else
                    {
                        panels[i].SetActive( false );
                    }
                }
            }
        }

        public void  loadCoinsPanel () {
            if ( panels.Length > 0 )
            {
                for ( int i = 0 ; i < panels.Length ; i++ )
                {
                    // Inside panel 6, only children named CoinsTabPanel, TabsButtonsPanel,
                    // BackButton and Title are switched on and the rest are turned off, leaving
                    // the coins tab shown.
                    if ( i == 6 || i == 8)
                    {
                        panels[i].SetActive(true);

                        for (int j = 0; j < panels[i].transform.childCount; j ++ )
                        {
                            if ( panels[i].transform.GetChild(j).gameObject.name == "CoinsTabPanel" 
                                || panels[i].transform.GetChild(j).gameObject.name == "TabsButtonsPanel"
                                || panels[i].transform.GetChild(j).gameObject.name == "BackButton" 
                                || panels[i].transform.GetChild(j).gameObject.name == "Title")
                            {
                                panels[i].transform.GetChild(j).gameObject.SetActive(true);
                            }else if (panels[i].transform.gameObject.name == "StatsPanel")
                            {
                                panels[i].transform.GetChild(j).gameObject.SetActive(true);
                            }
                            else
                            {
                                panels[i].transform.GetChild(j).gameObject.SetActive(false);
                            }
                        }                         
                    }
                    else
                    {
                        panels[i].SetActive(false);
                    }
                }
            }
        }

        public void setReturnState (int _state)
        {
            returnState = _state;
        }

        public void updateReturnState () {

            if ( panels.Length > 0 )
            {
                // While panel 6 is open the previous return state is kept, so returning from it
                // goes to whichever window was recorded before.
                if ( panels[6].gameObject.activeSelf )
                {
                    return ;
                }

                // The checks run in order, so if several windows are active the lowest panel index
                // wins; when none is active, 0 is recorded.
                if ( panels[2].gameObject.activeSelf )
                {
                    setReturnState(1);
                }else if (panels[3].gameObject.activeSelf)
                {
                    setReturnState(2);
                }else if (panels[4].gameObject.activeSelf)
                {
                    setReturnState(3);
                }
                else{
                    setReturnState(0);
                }
            }

        }

        public void loadReturnState () {

            // Non-zero states are reset to 0 after use, so each restore happens once. Values
            // outside 0 to 3 match no case and change nothing.
            switch ( returnState )
            {
                case 0 :
                    loadReturnMainWindow();
                    break;
                case 1 :
                    loadReturnLevelsWindow();
                    setReturnState(0);
                    break;
                case 2:
                    loadReturnCarsWindow();
                    setReturnState(0);
                    break;
                case 3:
                    loadReturnWeaponsWindow();
                    setReturnState(0);
                    break;
            }
                 
        }

        private void loadReturnMainWindow () {
            if ( panels.Length > 0 )
            {
                for ( int i = 0 ; i < panels.Length ; i++ )
                {
                    if ( i == 1 || i == 8)
                    {
                        panels[i].SetActive( true );
                    }
                    else
                    {
                        panels[i].SetActive( false );
                    }
                }
            }

            AudioManager.instance.spawnClickSoundMenu();
            Debug.Log( "<color=blue>Returning to main window</color>" );
        }

        private void loadReturnLevelsWindow () {
            if ( panels.Length > 0 )
            {
                for ( int i = 0 ; i < panels.Length ; i++ )
                {
                    if ( i == 2 || i == 8)
                    {
                        panels[i].SetActive( true );
                    }
                    else
                    {
                        panels[i].SetActive( false );
                    }
                }
            }

            AudioManager.instance.spawnClickSoundMenu();
            Debug.Log( "<color=blue>Returning to levels window</color>" );
        }

        private void loadReturnCarsWindow () {

            // Reuses the garage layout, which also starts the car selection menu.
            loadPanelsGarage();
            AudioManager.instance.spawnClickSoundMenu();
            Debug.Log( "<color=blue>Returning to cars window</color>" );    
        }

        private void loadReturnWeaponsWindow () {
            if ( panels.Length > 0 )
            {
                for ( int i = 0 ; i < panels.Length ; i++ )
                {
                    if ( i == 4 || i == 8)
                    {
                        panels[i].SetActive( true );
                    }
                    else
                    {
                        panels[i].SetActive( false );
                    }
                }
            }

            try {
                // Opens the offensive weapon selection; a failure is logged the same way as for
                // the car menu.
                weaponsSystemMenu.startOffensiveWeaponSelectionMenu();
            }catch(System.Exception err)
            {
                Debug.Log("oops, " + err.Message ) ;
            }

            AudioManager.instance.spawnClickSoundMenu();

            Debug.Log( "<color=blue>Returning to weapons window</color>" );
        }

        public void quitGame () {
            // Every ISave container is written before the application quits.
            DataManager.instance.saveAll();
            Application.Quit();
        }

        public void disableLogIn () {
            loadingType = 1;
        }

        private void decideLoadType () {
            switch ( loadingType )
            {
                case 0 :
                    Debug.Log( "<color=orange>Loading log in window.</color>" );
                    loadPanelsBegin();
                    // Reset after showing the log-in layout, so a later load of this menu skips
                    // it.
                    loadingType = 1;
                    break;
                case 1 :
                    Debug.Log( "<color=orange>Loading main menu window.</color>" );
                    loadPanelsNormal();
                    break;
                case 2 :
                    Debug.Log( "<color=orange>Loading garage window.</color>" );
                    loadPanelsGarage();
                    loadingType = 1;
                    break;
            }
        }


        // Rate us stuff ---->

        private void showRateUsPanel () {
            showPanel = true ;
        }

        private void hideRateUsPanel () {
            showPanel = false ;
        }


        private void setInitialiPositionRateButton () {
            // Halves use integer division: on a 1920 by 1080 screen, hiddenPos and currentPos both
            // become (960, 695, 0), so the panel starts at the hidden height.
            hiddenPos = new Vector3( ( Screen.width / 2 ) , ( ( Screen.height / 2) + 155 ) , 0f );
            currentPos = new Vector3( ( Screen.width / 2 ) , ( ( Screen.height / 2) + 155 ) , 0f);
            shownPos = new Vector3( ( Screen.width / 2 ) , ( ( ( Screen.height / 2) * -1 ) + 25 ) , 0f);
        }

        private void updateRateUsPanelLocation () {
            if ( showPanel )
            {
                // Eases y toward the locater's local y with a half-second smooth time; the result
                // is written as the local position with x and z set to 0.
                currentPos.y = Mathf.SmoothDamp( currentPos.y , ratePanelLocater.localPosition.y , ref velocityTrans , 0.5f );

                Vector3 newLocation = new Vector3( 0 , currentPos.y  , 0 ) ;
                rateUsPanel.GetComponent<RectTransform>().localPosition = newLocation ;
            }
            else
            {
                // Eases back toward the hidden height computed in Start.
                currentPos.y = Mathf.SmoothDamp( currentPos.y , hiddenPos.y , ref velocityTrans , 0.5f );

                Vector3 newLocation = new Vector3( 0 , currentPos.y  , 0 ) ;
                rateUsPanel.GetComponent<RectTransform>().localPosition = newLocation ;
            }
        }

        IEnumerator rateRoutine () {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.firefightertrialsracer3d");
            // WaitForSeconds uses scaled time, so the two-second pause before hiding follows
            // Time.timeScale.
            yield return new WaitForSeconds( 2f ) ;
            hideRateUsPanel();
        }

        public void rateGameAction () {
            StartCoroutine( rateRoutine() );
        }

        public void moreGames () {
            try {
                // If opening this address throws, a web address is opened instead.
                Application.OpenURL("market://search?q=pub:ExampleStudio");
            }catch{
                Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
            }
        }
    }
}
