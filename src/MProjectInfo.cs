using UnityEngine;

public static class MProjectInfo
{
    public struct banPos
    {
        public string x;
        public string y;
    }

    public static string[] availableLanguages;
    public static string[] resolutions;

    public static string bannerMethod;
    public static banPos bannerPosition;

    public static string orientation;

    public static bool _loaded;
}
