/*
 * Static lookups of the platform, device and language values used when building analytics
 * requests.
 */
using ApiBase.Enums;
using UnityEngine;

public class ApplicationHelper
{
    public static PlatformType GetPlatform()
    {
        return PlatformType.UnityPlayer;
    }

    public static string GetDeviceModel()
    {
        return SystemInfo.deviceModel;
    }

    public static string GetLanguage()
    {
        // Any system language other than Portuguese or Spanish falls back to "en".
        string ret = "en";
        if (Application.systemLanguage == SystemLanguage.Portuguese)
            ret = "pt";
        else if (Application.systemLanguage == SystemLanguage.Spanish)
            ret = "es";

        return ret;
    }

    public static string GetOS()
    {
        return SystemInfo.operatingSystem;
    }

    public static string GetOSVersion()
    {
        // Keeps only the major and minor parts, so OS version 10.0.19041 gives "10.0".
        return System.Environment.OSVersion.Version.Major + "." + System.Environment.OSVersion.Version.Minor;
    }
}
