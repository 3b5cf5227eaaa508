/*
 * Read-only static wrappers over Unity's SystemInfo and Application that report device, OS,
 * hardware, language and platform, plus yes-or-no checks built on them. Each property reads the
 * Unity value on every access, and nothing is cached, so the checks always reflect the current
 * Platform and Language values.
 */
using UnityEngine;

internal static class BF_SystemInfomation
{
    public static string UUID
    {
        get
        {
            return SystemInfo.deviceUniqueIdentifier;
        }
    }

    public static SystemLanguage Language
    {
        get
        {
            return Application.systemLanguage;
        }
    }

    public static RuntimePlatform Platform
    {
        get
        {
            return Application.platform;
        }
    }

    public static string OSName
    {
        get
        {
            return SystemInfo.operatingSystem;
        }
    }

    public static int GraphicsMemorySize
    {
        get
        {
            return SystemInfo.graphicsMemorySize;
        }
    }

    public static int SystemMemorySize
    {
        get
        {
            return SystemInfo.systemMemorySize;
        }
    }

    public static string ProcessorType
    {
        get
        {
            return SystemInfo.processorType;
        }
    }

    /// <summary>
    /// graphicsShaderLevel is an integer such as 50 for shader model 5.0.
    /// </summary>
    public static int ShaderLevel
    {
        get
        {
            return SystemInfo.graphicsShaderLevel;
        }
    }

    public static bool FlagShadow
    {
        get
        {
            return SystemInfo.supportsShadows;
        }
    }

    public static string UnityVersion
    {
        get
        {
            return Application.unityVersion;
        }
    }

    public static string DeviceModel
    {
        get
        {
            // Spaces become underscores, for example "Model X 2" becomes "Model_X_2".
            return SystemInfo.deviceModel.Replace(" ", "_");
        }
    }

    /// <summary>
    /// Compares the system language, not a country or region, with the given value.
    /// </summary>
    public static bool IsCountry(SystemLanguage _Language)
    {
        if (Language == _Language)
            return true;

        return false;
    }

    /// <summary>
    /// True only on the Android and iPhone players. Every other platform, including the editor,
    /// gives false.
    /// </summary>
    public static bool IsMobileDevice()
    {
        if (IsAndroid() || IsIPhone())
            return true;

        return false;
    }

    public static bool IsAndroid()
    {
        if (Platform == RuntimePlatform.Android)
            return true;

        return false;
    }

    public static bool IsIPhone()
    {
        if (Platform == RuntimePlatform.IPhonePlayer)
            return true;

        return false;
    }
}
