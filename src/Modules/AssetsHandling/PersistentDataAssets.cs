using System.IO ;
using UnityEngine ;

namespace Assets.Source.Modules.AssetsHandling {
    /// <summary>
    /// The data container that persists: its public fields are kept in
    /// &lt;persistentDataPath&gt;/&lt;asset name&gt;.json.
    /// </summary>
    public class PersistentDataAssets : ScriptableObject , ISave , IData {
        private string saveFilePath () {
            return Path.Combine( Application.persistentDataPath , name + ".json" );
        }

        public void createSaveFile () {
            saveData();
        }

        public void saveData () {
            File.WriteAllText( saveFilePath() , JsonUtility.ToJson( this ) );
        }

        /// <summary>
        /// Reads the save file back into this container where it exists.
        /// </summary>
        public void initData () {
            if ( File.Exists( saveFilePath() ) )
            {
                JsonUtility.FromJsonOverwrite( File.ReadAllText( saveFilePath() ) , this );
            }
        }
    }
}
