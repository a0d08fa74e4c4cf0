// Stand-in for the game's ad wrapper (banner, AdMob interstitial, Unity video): keeps the banner state, shows nothing.
using UnityEngine;

public class AllAds : MonoBehaviour
{
    public bool bannerShown;

    // The ad wrapper made in the splash stays for every later scene.
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void HideBanner()
    {
        bannerShown = false;
        Debug.Log("AllAds: hide banner");
    }

    public void ShowBanner()
    {
        bannerShown = true;
        Debug.Log("AllAds: show banner");
    }

    public void ShowAdmobInterstetials() { Debug.Log("AllAds: no AdMob interstitial"); }

    public void ShowUnityVideo() { Debug.Log("AllAds: no Unity video"); }
}
