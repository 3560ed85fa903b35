// Stand-in for the AdMob plugin: it shows no ad and prints one line of what it was asked.
namespace admob
{
    public enum AdSize { Banner }

    public enum AdPosition { TOP_RIGHT }

    public class Admob
    {
        static readonly Admob instance = new Admob();
        public static Admob Instance() => instance;
        public void initAdmob(string bannerId, string interstitialId)
            => System.Console.WriteLine($"[ad] init: banner {bannerId}, interstitial {interstitialId}");
        public void showBannerRelative(AdSize size, AdPosition position, int margin, string name)
            => System.Console.WriteLine($"[ad] {name}: {size} banner at {position}, margin {margin} (stand-in, no ad shown)");
    }
}

// Stand-in for Unity's standard assets: the scripts only name this namespace.
namespace UnityStandardAssets._2D
{
    internal static class Unused { }
}
