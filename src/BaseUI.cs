/*
 * Backs the pause-screen buttons, and enabling it logs the screen with the selected mission mode
 * and level. Replay and Home restore time and audio, show an interstitial ad and load a scene.
 * Resume brings back the main camera and joystick and hides this panel. The settings and store
 * buttons open panels held by the UIManager.
 */
using UnityEngine;

/// <summary>
/// This BaseUI manages the whole set of buttons and their functions through out the game. 
/// </summary> 

public class BaseUI : MonoBehaviour
{

	/// <summary>
	/// Found in Start and may stay null if no SoundController exists, which each button checks
	/// before playing the click.
	/// </summary>
	SoundController soundController;
	UIManager uiManager;
	void OnEnable()
	{
		if (IntegrationManager.Instance != null)
		{
			IntegrationManager.Instance.LogScreen("Pause Screen : Mission Mode : " + UIController.SelectedMissionMode + "Selected Level : " + UIController.SelectedLevel);


		}
	}
	// Use this for initialization
	void Start ()
	{
		soundController = FindObjectOfType<SoundController> ();
		uiManager = FindObjectOfType<UIManager> ();
	}
	
	public void Replay ()
	{
		if (soundController != null) {
			soundController.ButtonSoundPlay ();
		} 
		// Time scale and the audio listener are global and persist across scene loads, so they are
		// reset before the reload.
		Time.timeScale = 1f;
		AudioListener.volume = 1;
		AudioListener.pause = false;
		AllAds ad = FindObjectOfType<AllAds> ();
		if (ad != null) {
			ad.HideBanner ();
			ad.ShowAdmobInterstetials ();
		}
		Application.LoadLevel (Application.loadedLevel);
	}

	public void Home ()
	{
		if (soundController != null) {
			soundController.ButtonSoundPlay ();
		} 
		Time.timeScale = 1f;
		AudioListener.volume = 1;
		AudioListener.pause = false;
		AllAds ad = FindObjectOfType<AllAds> ();
		if (ad != null) {
			ad.ShowBanner();
			ad.ShowAdmobInterstetials ();
		}
		Application.LoadLevel ("MainMenu");
	}

	public void Resume ()
	{
		if (soundController != null) {
			soundController.ButtonSoundPlay ();
		} 
		AudioListener.volume = 1;
		AudioListener.pause = false;
		// Unlike the sound controller, uiManager is used here without a null check, so Start must
		// have found a UIManager.
		uiManager.MainCamStatus (true);
		uiManager.messagepopup.joySticke.SetActive (true);
		Time.timeScale = 1f;

		gameObject.SetActive (false);
	}

	public void VehicleSettingsClicked ()
	{
		// Looks the UIManager up again on each click instead of using the one cached in Start.
		uiManager = FindObjectOfType<UIManager> ();
		uiManager.controlSettings.SetActive (true);
	}
	public void StoreBtnClicked ()
	{
		uiManager = FindObjectOfType<UIManager> ();
		uiManager.storeUI.SetActive (true);
	}
}
