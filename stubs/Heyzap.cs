// Stand-in for the Heyzap rewarded-video SDK: no ad is ever filled; only a test can make one available and finish it.
namespace Heyzap
{
    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        static bool available;
        static AdDisplayListener listener;

        public static bool IsAvailable() { return available; }

        public static bool isAvailable() { return available; }

        public static void show() { }

        public static void fetch() { }

        public static void setDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }

        // Test-only: makes an ad available (or not).
        public static void SetAvailable(bool value) { available = value; }

        // Test-only: delivers the end of the shown ad (e.g. "incentivized_result_complete") to the listener.
        public static void Finish(string adState) { listener(adState, ""); }
    }
}
