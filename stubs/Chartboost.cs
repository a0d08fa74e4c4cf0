// Stand-in for the Chartboost interstitial SDK: nothing is ever cached, so no interstitial is shown.
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static CBLocation Default = new CBLocation("Default");

        readonly string name;

        CBLocation(string name) { this.name = name; }

        public override string ToString() { return name; }
    }

    public static class Chartboost
    {
        public static bool hasInterstitial(CBLocation location) { return false; }

        public static void showInterstitial(CBLocation location) { }

        public static void cacheInterstitial(CBLocation location) { Debug.Log("Chartboost: cache interstitial " + location); }
    }
}
