using UnityEngine;
using UnityEngine.Advertisements;
using Heyzap;

/// <summary>
/// The game's one object for ads, in-app purchases and screen logging. It is made in the splash and kept across
/// scenes; purchases and videos go through the billing and ad SDKs.
/// </summary>
public class IntegrationManager : MonoBehaviour
{
    [System.Serializable]
    public class InAppProduct
    {
        public string BundleID;
        public int Gold;
    }

    [System.Serializable]
    public class InAppsManager
    {
        /// <summary>
        /// The gold packs, in the order of the store's price labels.
        /// </summary>
        public InAppProduct[] Consumable =
        {
            new InAppProduct { BundleID = "gold_pack_1", Gold = 5000 },
            new InAppProduct { BundleID = "gold_pack_2", Gold = 15000 },
            new InAppProduct { BundleID = "gold_pack_3", Gold = 30000 }
        };
    }

    public static IntegrationManager Instance;
    public InAppsManager inappsManager = new InAppsManager();
    public string rewardHeyzapType;

    void Awake()
    {
        // Only the first manager is kept; a later copy removes itself.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void LogScreen(string screenName)
    {
        print("Screen : " + screenName);
    }

    public void StatusTextChange(string status)
    {
        print("Status : " + status);
    }

    public void DestroyBanner()
    {
        AllAds allAds = FindObjectOfType<AllAds>();
        if (allAds != null)
            allAds.HideBanner();
    }

    public void ShowRewardedVideoAds(string provider)
    {
        if (provider == "Heyzapp" && HZIncentivizedAd.isAvailable())
        {
            HZIncentivizedAd.show();
        }
        else if (Advertisement.IsReady("rewardedVideoZone"))
        {
            Advertisement.Show("rewardedVideoZone", new ShowOptions { resultCallback = delegate (ShowResult result) { StatusTextChange("Video " + result); } });
        }
        else
        {
            StatusTextChange("Video Not Available");
        }
        HZIncentivizedAd.fetch();
    }

    /// <summary>
    /// A gold pack that billing reports paid adds its gold to the total cash.
    /// </summary>
    public void PurchaseConsumable(string bundleID)
    {
        foreach (InAppProduct product in inappsManager.Consumable)
        {
            if (product.BundleID == bundleID)
            {
                AndroidInAppPurchaseManager.Client.Purchase(bundleID, delegate (bool paid)
                {
                    StatusTextChange(bundleID + (paid ? " purchased" : " purchase failed"));
                    if (paid)
                        Constants.SetTotalCash(product.Gold);
                });
            }
        }
    }

    /// <summary>
    /// "UnlimitedEnergy", once paid, lets LevelSelection and VehicleSelection play without spending energy.
    /// </summary>
    public void PurchaseNonConsumable(string productID)
    {
        AndroidInAppPurchaseManager.Client.Purchase(productID, delegate (bool paid)
        {
            StatusTextChange(productID + (paid ? " purchased" : " purchase failed"));
            if (paid && productID == "UnlimitedEnergy")
            {
                PlayerPrefs.SetInt("UnlimitedEnergy", 1);
                // With the key set, LevelSelection plays only above 20 energy and VehicleSelection above 10.
                PlayerPrefs.SetFloat("Energy", 100);
            }
        });
    }
}
