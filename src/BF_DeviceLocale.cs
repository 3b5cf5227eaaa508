/*
 * Resolves a country code string by asking an Android Java plugin for the SIM country and the OS
 * country, preferring the SIM value and falling back to "kr" when nothing usable comes back.
 * GetCountry is the shallow form that never consults the OS country. The iOS native imports bind
 * to functions linked into the app process itself, and the locale constants and Country/Language
 * enums are plain declarations.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class BF_DeviceLocale : MonoBehaviour
{
    #region Private Datas
    private const string AndroidLocaleKr = "ko";
    private const string AndroidLocaleJp = "ja";
    private const string AndroidLocaleUs = "en";
    private const string AndroidLocaleTw = "zh";
    private const string AndroidLocaleTh = "th";

    // 네이티브 함수를 사용하기 위해선 Dll파일이 있어야하는데, IOS에서 그것을 대신해서 Xcode에서 제공하는 별도의 Dll 이름인 '__Internal'로 사용한다.
    [DllImport("__Internal", EntryPoint = "UnityLocale_GetISOLanguage")]
    public static extern string UnityLocale_GetISOLanguage();

    [DllImport("__Internal", EntryPoint = "UnityLocale_GetSimISOCountry")]
    public static extern string UnityLocale_GetSimISOCountry();

    [DllImport("__Internal", EntryPoint = "UnityLocale_GetISOCountry")]
    public static extern string UnityLocale_GetISOCountry();

    private const string iOSLocaleKo = "ko";
    private const string iOSLocaleJa = "ja";
    private const string iOSLocaleEn = "en";
    private const string iOSLocaleZhHans = "zh-Hans";
    private const string iOSLocaleZhHant = "zh-Hant";
    private const string iOSLocaleTh = "th";
    #endregion

    #region Public Definitions
    public enum Country
    {
        KR,
        US,
        JP,
        CN,
        TW,
        TH,
        Unknow
    }

    public enum Language
    {
        KO,
        EN,
        JA,
        CN,
        TW,
        TH,
        Unknow
    }
    #endregion
    #region Public Functions
    public static string GetCountry()
    {
        // Passes osDeep false, so a device without a SIM country yields "kr" even when the OS
        // reports a country; ToString on the returned string gives it back unchanged.
        return GetCountryCode().ToString();
    }

    public static string GetCountryCode(bool osDeep = false)
    {
        //US 2-Letter code from: http://www.unicode.org/cldr/data/common/main/en.xml
        string result = "kr"; // default
        string countryCode_1 = string.Empty;
        string countryCode_2 = string.Empty;

        // 안드로이드 언어셋을 가져와 국가를 확인한다..
        AndroidJavaClass jcUnityLocale = new AndroidJavaClass("com.StarFish.UnityAndroidPlugin.UnityLocale");
        // Both plugin calls run on every invocation, regardless of osDeep.
        countryCode_1 = jcUnityLocale.CallStatic<string>("getSimCountryIso");
        countryCode_2 = jcUnityLocale.CallStatic<string>("getCountry");

        // Sim국가셋을 가져오지 못했다면, Os언어셋을 가져오도록 한다.
        if (string.IsNullOrEmpty(countryCode_1) && osDeep)
        {
            // The OS country replaces the SIM value only when the SIM value is null or empty and
            // the caller asked for osDeep.
            countryCode_1 = countryCode_2;
        }

        // With nothing from either source the default stays: SIM "" with osDeep false and OS "jp"
        // gives "kr", while SIM "us" gives "us".
        if (!string.IsNullOrEmpty(countryCode_1))
        {
            try
            {
                result = countryCode_1;
            }
            catch
            {
                result = "kr"; //Default to Korea
            }
        }

        return result;
    }
    #endregion
}
