// Stand-in for the ad service, which is not rebuilt: the flags that the menu raises, and the Advertisements namespace.
public class AdsCaller
{
    public static bool showInterstitial;
    public static bool showVideo;
}

namespace UnityEngine.Advertisements
{
    /// <summary>An empty placeholder, so that the scripts' using lines compile.</summary>
    public static class Advertisement { }
}
