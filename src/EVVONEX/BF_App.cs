/*
 * Application-level singleton that bootstraps data and keeps a pause/quit timestamp. Start runs
 * once, initializing tables, then the data manager, then the language setting. Pausing or quitting
 * stores the current UnbiasedTime value in PlayerPrefs as a binary DateTime, and pausing also
 * saves player data; resuming reads that time back, reloads player data and raises the
 * playdata-loaded event. Language is kept as an int through BF_PlayerPrefs, where none means no
 * choice has been made yet.
 */
namespace EVVONEX
{
    using UnityEngine;
    using EVVONEX;
    

    public class BF_App : BF_Singleton_MonoBehaviour<BF_App>
    {
        void Awake()
        {
            // The stored pause or quit time is restored; with no stored value the current unbiased
            // time is used.
            _quitTime = ReadTimestamp("unbiasedTimer", UnbiasedTime.Instance.Now());
        }

        public bool bInit = false;
        public bool selectLanguageApply = false;
        [SerializeField] public eLanguage selectLanguage = eLanguage.None; 
        public int language = (int)c_langauge_type.none;
        [HideInInspector] public string country;
        public string DisplayVersion;
        public string str;
        public int Id;
        public int AppVersion;

        /// <summary>
        /// Time of the last pause or quit; after resume it holds the stored value, not the resume
        /// time.
        /// </summary>
        public System.DateTime _quitTime;

        void OnApplicationPause(bool paused)
        {
            if (paused)
            {
                _quitTime = UnbiasedTime.Instance.Now();
                WriteTimestamp("unbiasedTimer", _quitTime);

                BF_DataManager.Instance.SavePlayerLocalData();
            }
            else
            {
                // Player data is reloaded before the event fires, so listeners see the freshly
                // loaded state.
                _quitTime = ReadTimestamp("unbiasedTimer", UnbiasedTime.Instance.Now());
                BF_DataManager.Instance.LoadPlayerLocalData();

                EventManager.SetOnPlaydataLoaded();
            }
        }

        void OnApplicationQuit()
        {
            _quitTime = UnbiasedTime.Instance.Now();
            WriteTimestamp("unbiasedTimer", _quitTime);
        }

        // Use this for initialization
        void Start()
        {
            // bInit keeps the initialization from running twice.
            if (bInit)
                return;

            selectLanguageApply = false;
            BF_Table.Instance.Init();

            BF_DataManager.Instance.Init();
            
            SetLanguage();
            
            bInit = true;
        }

        private void SetLanguage()
        {
            language = LoadLanguage();
            // Only when nothing is saved is the system language mapped and then stored, so later
            // launches keep the saved choice: Chinese and ChineseSimplified both give chS, and any
            // unlisted language gives en.
            if (language == (int)c_langauge_type.none)
            {
                switch (BF_SystemInfomation.Language)
                {
                    case SystemLanguage.Korean:         language = (int)c_langauge_type.ko; break;
                    case SystemLanguage.English:        language = (int)c_langauge_type.en; break;
                    case SystemLanguage.Japanese:       language = (int)c_langauge_type.ja; break;
                    case SystemLanguage.ChineseSimplified:
                    case SystemLanguage.Chinese:        language = (int)c_langauge_type.chS; break;
                    case SystemLanguage.ChineseTraditional: language = (int)c_langauge_type.chT; break;
                    case SystemLanguage.Portuguese:     language = (int)c_langauge_type.pt; break;
                    case SystemLanguage.Turkish:        language = (int)c_langauge_type.tr; break;
                    case SystemLanguage.French:         language = (int)c_langauge_type.fr; break;
                    case SystemLanguage.German:         language = (int)c_langauge_type.ge; break;
                    case SystemLanguage.Spanish:        language = (int)c_langauge_type.es; break;
                    case SystemLanguage.Russian:        language = (int)c_langauge_type.ru; break;
                    case SystemLanguage.Vietnamese:     language = (int)c_langauge_type.vi; break;
                    case SystemLanguage.Thai:           language = (int)c_langauge_type.th; break;
                    case SystemLanguage.Italian:        language = (int)c_langauge_type.it; break;
                    case SystemLanguage.Indonesian:     language = (int)c_langauge_type.id; break;
                    default:                            language = (int)c_langauge_type.en; break;
                }

                SaveLanguage(language);
            }
        }

        public void SaveLanguage(int _language)
        {
            BF_PlayerPrefs.SetInt(BF_Define.KEY_SETTING_LANGUAGE, _language);
        }

        public int LoadLanguage()
        {
            // A missing key returns none, which SetLanguage treats as no saved choice.
            int language = BF_PlayerPrefs.GetInt(BF_Define.KEY_SETTING_LANGUAGE, (int)c_langauge_type.none);
            return language;
        }

        public void SaveTutorial(int _tutorial)
        {
            BF_PlayerPrefs.SetInt(BF_Define.KEY_SETTING_TUTORIAL, _tutorial);
        }

        public int LoadTutoraial()
        {
            int tutorial = BF_PlayerPrefs.GetInt(BF_Define.KEY_SETTING_TUTORIAL);
            return tutorial;
        }

        public void WriteTimestamp(string key, System.DateTime time)
        {
            // PlayerPrefs has no long setter, so the 64-bit ToBinary value, which keeps the
            // DateTimeKind, is stored as a decimal string.
            PlayerPrefs.SetString(key, time.ToBinary().ToString());
        }

        public System.DateTime ReadTimestamp(string key, System.DateTime defaultValue)
        {
            // A missing key reads as "0" and returns defaultValue; text that is not an integer
            // makes Convert.ToInt64 throw.
            long quitTimeBin = System.Convert.ToInt64(PlayerPrefs.GetString(key, "0"));
            if (quitTimeBin == 0)
                return defaultValue;

            return System.DateTime.FromBinary(quitTimeBin);
        }

        public static void DebugLog(string _str)
        {
        }

        public void Update()
        {

        }

        public void GameQuit()
        {
            // Application.Quit is ignored in the Unity Editor and only ends a built player.
            Application.Quit();
        }
    }
}
