/*
 * Holds static lookup tables and constants: languages in two parallel arrays, leaderboard and
 * achievement IDs, bone names, player and stage counts, a player image file name and setting key
 * strings. Everything is static, so callers read BF_Define fields without creating an instance.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;


namespace EVVONEX
{
    [System.Serializable]
    public class BF_Define
    {
        /// <summary>
        /// aLanguage and aLanguageName are index-aligned with 16 entries each. Index 0 is Korean
        /// and index 15 Vietnamese in both, so an index taken from one selects the matching entry
        /// in the other.
        /// </summary>
        public static string[] aLanguage = 
        {
		    // 한국어, 영어
		    "Korean", "English",
		
		    // 중국(간체), 중국(번체), 대만(번체)
		    "Chinese (Simplified)", "Chinese (Traditional)",
		
		    // 일본어, 러시아어(러시아)
		    "Japanese", "Russian",
		
		    // 프랑스어(프랑스), 독일어(독일), 스페인어, 포루트갈어(브라질)
		    "French (France)", "German", "Spanish", "Portuguese",
		
		    // 이탈리아어, 터키어, 힌두어(인도)
		    "Italian", "Turkish", "Hindi",
		
		    // 타이어, 인도네시아어, 베트남어
		    "Thai", "Indonesian", "Vietnamese",
	    };
        /// <summary>
        /// Each entry is that language's own name for itself, in its own script.
        /// </summary>
        public static string[] aLanguageName = 
        {
		    // 한국어, 영어
		    "한국어", "English",
		
		    // 중국(간체), 중국(번체), 대만(번체)
		    "简体字", "繁體字",
		
		    // 일본어, 러시아어(러시아)
		    "日本語", "русский язык",
		
		    // 프랑스어(프랑스), 독일어(독일), 스페인어, 포루트갈어(브라질)
		    "français", "Deutsch", "Español", "Portugués",
		
		    // 이탈리아어, 터키어, 힌두어(인도)
		    "italiano", "Türkçe", "हिंदी",
		
		    // 타이어, 인도네시아어, 베트남어
		    "ภาษาไทย", "Bahasa Indonesia", "tiếng Việt",
	    };

        public static string[] aLeaderBoardID = 
        {
		    "leaderBoard1",
		    "leaderBoard2"
	    };
        public static string[] aAcievementID = 
        {
		    "achievement1",
		    "achievement2",
		    "achievement3",
		    "achievement4",
		    "achievement5"
	    };
        /// <summary>
        /// Seven bone names, ordered from the head down to the feet.
        /// </summary>
        public static string[] aAccessoriesBoneName = 
        {
		    "Bip001 HeadNub",
		    "Bip001 Neck",
		    "Bip001 Spine1",
		    "Bip001 L Hand",
		    "Bip001 R Hand",
		    "Bip001 L Foot",
		    "Bip001 R Foot",
	    };




        /// <summary>
        /// The minimum and maximum are both 2, so a range built from them allows exactly two
        /// players.
        /// </summary>
        public static int MIN_MULTI_PLAYER_COUNT = 2;
        public static int MAX_MULTI_PLAYER_COUNT = 2;

        public static int MAX_TEMA_COUNT = 4;

        public static int MAX_STAGE_COUNT = 16;

        public static readonly string PLAYER_IMAGE_FILE_NAME = "playerImage.png";

        /// <summary>
        /// Each key string equals its field name, so the keys stay distinct.
        /// </summary>
        public static readonly string KEY_SETTING_SOUND = "KEY_SETTING_SOUND";
        public static readonly string KEY_SETTING_SOUND_BGM = "KEY_SETTING_SOUND_BGM";
        public static readonly string KEY_SETTING_SOUND_EFFECT = "KEY_SETTING_SOUND_EFFECT";
        public static readonly string KEY_SETTING_VIBRATION = "KEY_SETTING_VIBRATION";
        public static readonly string KEY_SETTING_PUSH = "KEY_SETTING_PUSH";
        public static readonly string KEY_SETTING_LANGUAGE = "KEY_SETTING_LANGUAGE";
        public static readonly string KEY_SETTING_TUTORIAL = "KEY_SETTING_TUTORIAL";
    }
}
