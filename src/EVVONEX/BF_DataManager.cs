/*
 * Owns the in-memory PlayerData and moves it to and from local storage under one fixed key,
 * parsing loaded text with Json.NET. Init runs once: it loads, raises the playdata-loaded event,
 * then saves straight back so a freshly created default is written on first run.
 */
namespace EVVONEX
{
    using UnityEngine;
    using EVVONEX;
    using Newtonsoft.Json;

    public class BF_DataManager : BF_Singleton<BF_DataManager>
    {
        [HideInInspector]
        public bool bInit = false;

		public PlayerData playerData;

        private readonly string KEY_PLAYER_LOCAL_DATA = "KEY_PLAYER_LOCAL_DATA";

        public void Init()
        {
            if (bInit)
                return;    

            LoadPlayerLocalData();

            EventManager.SetOnPlaydataLoaded();

            SavePlayerLocalData();

            bInit = true;		
        }

        

#region ----- Save ------------------------------------ 
		public void SavePlayerLocalData()
		{
            BF_Save.SaveStringLocalData(KEY_PLAYER_LOCAL_DATA, playerData);
		}
#endregion
    
#region ----- Load ------------------------------------           
		public void LoadPlayerLocalData()
		{
            string data = BF_Save.LoadStringLocalData(KEY_PLAYER_LOCAL_DATA, "_defaultValue");
            // An empty string yields a new default PlayerData; any other text is parsed as JSON
            // into PlayerData.
            if (data.Equals(string.Empty))
            {
                BF_App.DebugLog("[BF_DataManager] LoadPlayerLocalData data = null");
                playerData = new PlayerData();
                return;
            }
			
            BF_App.DebugLog("[BF_DataManager] LoadPlayerLocalData data: " + data);

            playerData = JsonConvert.DeserializeObject<PlayerData>(data);
		}
#endregion
        
#region ----- Clear ------------------------------------           
		public void ClearPlayerLocalData ()
		{
            // Only the stored entry is removed; playerData in memory keeps its contents until the
            // next load.
            BF_PlayerPrefs.DeleteKey(KEY_PLAYER_LOCAL_DATA);
		}
#endregion
    }
}
