/*
 * Offers a crashed player a rewarded video to continue, or giving up. Start records which network
 * has a video ready, checking Heyzap first and then Unity Ads, and WatchVideoToContinue shows an
 * ad from that network. A completed video calls RestartGame, which hides the popup and the crash
 * image, clears the camera's ending flag, makes the player's rigidbody non-kinematic and shows the
 * vehicles button. A skipped, failed or incomplete video only changes the message. BackBtn ends
 * the game through the UIManager instead.
 */
using UnityEngine.Advertisements;
using Heyzap;
using UnityEngine;
using UnityEngine.UI;

public class CrashPopUP : MonoBehaviour
{

				UIManager uiManager;
				public Text msg;

				enum AdsType
				{
								heyzap= 0,
								unityAds =1,
								nul =2
				}

				/// <summary>
				/// Set only in Start, so availability is not checked again when the button is
				/// pressed.
				/// </summary>
				AdsType video_Via;

				VehicleCamera vehicleCamera;

				void Start ()
				{
								IsVideoAdsAvailable ();
				}

				void IsVideoAdsAvailable ()
				{
								if (HZIncentivizedAd.IsAvailable ()) {
												video_Via = AdsType.heyzap;
								} else if (Advertisement.IsReady ("rewardedVideoZone")) {
												video_Via = AdsType.unityAds;
								} else {
												video_Via = AdsType.nul;
								}

				}

				public void WatchVideoToContinue ()
				{
				
								if (video_Via == AdsType.heyzap) {
												IncentivizedHeyApp ();
								} else if (video_Via == AdsType.unityAds) {

												showUnityAdRewarded ();
								} else {
												MsgChange ("Video Not Available");
								}
				}

				public void MsgChange (string val)
				{
								msg.text = val;
								print ("Msg Change");
				}

				public void BackBtn ()
				{
								uiManager = FindObjectOfType<UIManager> ();
								uiManager.GameOver ();
								gameObject.SetActive (false);
								
								AudioListener.volume = 1;
								AudioListener.pause = false;
				}

				void RestartGame ()
				{
								uiManager = FindObjectOfType<UIManager> ();
								vehicleCamera = FindObjectOfType<VehicleCamera> ();
								gameObject.SetActive (false);
								uiManager.crashedImg.SetActive (false);
								vehicleCamera.isEndingPoint = false;
								// Needs a PlayerController with a Rigidbody in the scene, and
								// turning isKinematic off lets physics move the vehicle again.
								FindObjectOfType<PlayerController> ().gameObject.GetComponent<Rigidbody> ().isKinematic = false;
								uiManager.vehiclesBtn.SetActive (true);
				}

				public void IncentivizedHeyApp ()
				{
								if (HZIncentivizedAd.isAvailable ()) {
												HZIncentivizedAd.show ();

												// Only the complete and incomplete states act,
												// matched by their exact state strings.
												HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {
																if (adState.Equals ("fetched_failed")) {
																}
																if (adState.Equals ("incentivized_result_complete")) {
																				RestartGame ();
																}
																if (adState.Equals ("incentivized_result_incomplete")) {
																				MsgChange ("Watch Full Video To Continue Level");
																}
												};
												HZIncentivizedAd.setDisplayListener (listener);
								} else {
								}
								// Runs whether or not an ad was shown, so another ad is requested
								// for the next attempt.
								HZIncentivizedAd.fetch ();

				}

				public void showUnityAdRewarded ()
				{
				
								ShowOptions opt = new ShowOptions {
												resultCallback = delegate(ShowResult result) {
																// Results are compared by their enum names: Finished
																// restarts the level, while Skipped or Failed ask
																// for a full viewing.
																if (result.ToString () == "Finished") {
																				RestartGame ();
																}
																if (result.ToString () == "Skipped") {
																				MsgChange ("Watch Full Video To Continue Level");
																}
																if (result.ToString () == "Failed") {
																				MsgChange ("Watch Full Video To Continue Level");
																}
												}
								};
								Advertisement.Show ("rewardedVideoZone", opt);
				
				}
}
