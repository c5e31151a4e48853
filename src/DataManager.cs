/*
 * Loads seven data assets from Resources when its object wakes, exposes them through a static
 * instance, and drives them through shared interfaces. Awake loads the assets, registers them as
 * containers and calls IData.initData on those that implement it, then creates save files once,
 * guarded by a PlayerPrefs flag. Later, saveAll writes every container that implements ISave.
 */
using UnityEngine ;
using Assets.Source.Modules.AssetsHandling ;
using KGFUtils.Settings ;

namespace Assets.Source.Core {
    public class DataManager :MonoBehaviour {
        /// <summary>
        /// Set in Awake with no duplicate check, so the last DataManager to wake is the one other
        /// code reaches.
        /// </summary>
        public static DataManager instance ;
        public CarsDataAssets carsData ;
        public GlobalGUIAssets guiData ;
        public InputAssets inputData ;
        public PersistentDataAssets persistentData;
        public WeaponsAssets weaponsData;
        public PurchaseDataAsset purchaseDataAsset;
        public LevelsDataAsset levelsDataAsset;

        /// <summary>
        /// Sized for exactly the seven asset fields; the slots stay null until initDataContainers
        /// runs.
        /// </summary>
        private ScriptableObject[] dataContainers = new ScriptableObject[7];

        public void Awake () {
            instance = this ;
            // Order matters: the containers are filled from the loaded fields, and the first-run
            // save iterates the containers. Running either step earlier would see only nulls and
            // skip every asset.
            initAssets ();
            initDataContainers();
            saveFilesOnFirstRun();
        }

        private void initAssets () {
            // Each as cast yields null when the path is missing or the asset has another type; a
            // null slot fails the interface checks later and is skipped.
            carsData = Resources.Load( "DataObjects/CarsDataAsset" ) as CarsDataAssets ;
            guiData = Resources.Load( "DataObjects/GlobalGUIAsset" ) as GlobalGUIAssets ;
            inputData = Resources.Load( "DataObjects/InputAssetsData" ) as InputAssets ;
            persistentData = Resources.Load( "DataObjects/PersistentData" ) as PersistentDataAssets;
            weaponsData = Resources.Load("DataObjects/WeaponsAssetsData") as WeaponsAssets;
            purchaseDataAsset = Resources.Load("DataObjects/PurchaseDataAsset") as PurchaseDataAsset;
            levelsDataAsset = Resources.Load("DataObjects/LevelsDataAsset") as LevelsDataAsset;


            Application.targetFrameRate = 60 ;
        }

        public void saveFilesOnFirstRun()
        {
            // The flag's existence, not its value, marks that save files were already created, so
            // the rest of this method runs once per PlayerPrefs store.
            if ( PlayerPrefs.HasKey( "firstRun" ) )
            {
                return;
            }

            PlayerPrefs.SetInt( "firstRun" , 0 );

            foreach ( ScriptableObject obj in dataContainers )
            {
                if ( obj is ISave )
                {
                    ISave saveObj = ( ISave ) obj;
                    saveObj.createSaveFile();
                }
            }
        }

        public void saveAll()
        {
            foreach ( ScriptableObject obj in dataContainers )
            {
                if ( obj is ISave )
                {
                    ISave saveObj = ( ISave ) obj;
                    saveObj.saveData();
                }
            }
        }

        public void initDataContainers()
        {
            dataContainers[0] = carsData;
            dataContainers[1] = guiData;
            dataContainers[2] = inputData;
            dataContainers[3] = persistentData;
            dataContainers[4] = weaponsData;
            dataContainers[5] = purchaseDataAsset;
            dataContainers[6] = levelsDataAsset;

            foreach ( ScriptableObject obj in dataContainers )
            {
                if ( obj is IData )
                {
                    IData dataObj = ( IData ) obj;
                    dataObj.initData();
                }
            }
        }
    }
}
