/*
 * Drives the main menu. On Start it registers itself with the GameController singleton, resets two
 * stored counters, shows cash and score from Constants, finds the level selection and sound
 * objects, and hides the banner ad. Mission mode buttons store the choice in a static field,
 * reverse the mission-mode tweens and ask LevelSelection to refresh unlocks; levelSelection is
 * only found in Start. Exit, settings and closing the more-games panel share one pattern: show an
 * interstitial if one is ready, and request the next one either way. The free cash popup is
 * instantiated once and tracked so a second copy is not made.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class UIController : MonoBehaviour 
{
   	/// <summary>
   	/// These are static, so the chosen mode, level and star value stay readable after the menu
   	/// scene is unloaded; UIManager resets LevelStar to 1 at level start.
   	/// </summary>
   	public static int SelectedMissionMode = 1;
    public static int SelectedLevel = 1;
    public static int LevelStar = 1;
	public Text totalCash, totalScore;
	public TweenPosition[] missionModeAnim;
	LevelSelection levelSelection;
	SoundController soundController;
	public GameObject freeCash,moreGames;
    GameObject PopUpObj;

	void OnEnable()
	{
		if (IntegrationManager.Instance != null) 
			IntegrationManager.Instance.LogScreen("MainMenu Screen");

		print("total cash :" + Constants.GetTotalCash());

		// OnEnable runs before Start, so on the first enable this is skipped and Start plays the
		// music instead.
		if (soundController != null)
			soundController.MenuMusicPlay();
	}
	
	void Start () 
	{
		Singleton<GameController>.Instance.uiController = this;
		PlayerPrefs.SetInt("VideoPlayCounter", 0);
		UpdateTotalCashUI ();
		levelSelection = FindObjectOfType<LevelSelection>();
		soundController = FindObjectOfType<SoundController>();

		if (soundController != null)
			soundController.MenuMusicPlay();

		TotalScoreUIUpdate ();

        // Clearing this stored flag makes UIManager.Start set its static isPlayerDieOnce back to
        // false in the next level.
        PlayerPrefs.SetInt("isPlayerDieOnce", 0);

		AllAds allAds = FindObjectOfType<AllAds>();
		if (allAds != null)
			allAds.HideBanner();
	}

	void HideBanner_LateShow()
	{
		AllAds allAds = FindObjectOfType<AllAds>();
		if (allAds != null)
			allAds.HideBanner();
	}

	void OnApplicationQuit()
	{
		// Stores the quit time as DateTime's binary form written as a decimal string, so reading
		// it back needs long.Parse followed by DateTime.FromBinary.
		PlayerPrefs.SetString ("NowDate", DateTime.Now.ToBinary().ToString());
	}


	public void StoreBtnClicked()
	{
		soundController.ButtonSoundPlay ();
	}

	public void CurrencyPack(string val)
	{
		IntegrationManager.Instance.PurchaseConsumable (val);
	}
	public void TotalScoreUIUpdate()
	{
		totalScore.text = Constants.GetTotalScore().ToString();
	}



	public void PressedMissionMode(int val) 
	{
		SelectedMissionMode = val;
		PlayTweenAnim (1);
		levelSelection.CheckToUpdateLevelsUnlock ();
		if (soundController != null)
			soundController.ButtonSoundPlay ();

		HideBanner_LateShow ();

        print("SelectedMissionMode " + SelectedMissionMode);
	}




	public void ExitBtnClicked()
	{
		soundController.ButtonSoundPlay();

	 	// Shows the interstitial when one is ready; both branches request a new one so that a
	 	// later click can show it.
	 	if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.Default)) 
		{
			ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
			ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
		} 
		else 
		{
			ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
		}
	}
	public void SettingBtnClicked()
	{
		soundController.ButtonSoundPlay ();
		print ("ChartBoost +settings");

		if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.Default)) 
		{
			
			ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
			ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
		} 
		else 
		{
			ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
		}
	}

	public void DailyBonusBtnClicked()
	{
		soundController.ButtonSoundPlay ();
	}

	public void MoreGameBtnClicked()
	{
		moreGames.SetActive (true);
	}


	public void FreeCashBtnClicked()
	{
		soundController.ButtonSoundPlay ();
		// After the popup is destroyed, Unity's null comparison makes PopUpObj read as null, so
		// another popup can be made.
		if (PopUpObj == null)
		{
				PopUpShow(freeCash);
		}
	}

	void PopUpShow(GameObject freeCash)
	{
				PopUpObj = Instantiate(freeCash);
				PopUpObj.transform.SetParent(this.gameObject.transform,false);
	}
		

	public void PlayTweenAnim(int animMode)
	{
		for(int i = 0; i < missionModeAnim.Length; i++)
		{
			if(animMode == 1)
			{
				missionModeAnim[i].PlayReverse();
			}
			else
			{
				missionModeAnim[i].PlayForward();
			}
		}
	}
		
	public void UpdateTotalCashUI()
	{
		totalCash.text = Constants.GetTotalCash().ToString();
	}


	public void Rateus()
	{
		// Opens the store page built from this app's bundle identifier.
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
	}

	public void closemoregames()
	{
		if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.Default)) 
		{
			ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
			ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
		} 
		else 
		{
			ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
		}

		moreGames.SetActive (false);
	}
	
}
