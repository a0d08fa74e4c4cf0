/*
 * Shows a popup with a title, a message and a button label, and handles its two buttons. The main
 * button works in one of two ways. If the back button is showing, it offers a rewarded Heyzap
 * video to continue after a crash. If the back button is hidden, it simply closes the popup and
 * returns to the cars panel. The back button queues the GameOver popup instead. Every path that
 * closes the popup also sets Time.timeScale back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Heyzap;

public class GenericPopUp : MonoBehaviour
{
    public Text title;
    public Text msg;
    public Text btnText;
    public GameObject backBtn;
    UIManager uiManager;
    VehicleCamera vehicleCamera;
    VehicleSelection vehicleSelection;
    SoundController soundController;
    // Use this for initialization
    void Start()
    {
        uiManager = FindObjectOfType<UIManager>();
        vehicleSelection = FindObjectOfType<VehicleSelection>();
        soundController = FindObjectOfType<SoundController>();
    }
    /// <summary>
    /// Copies the three strings straight into the labels and keeps no other state, so it can be
    /// called again to change the text.
    /// </summary>
    public void InitPopUp(string setTitle, string setMsg, string setBtnText)
    {
        title.text = setTitle;
        msg.text = setMsg;
        btnText.text = setBtnText;
    }
    /// <summary>
    /// A showing back button marks this popup as a continue offer. If that button shows but no
    /// incentivized ad is available, a click only plays the button sound and the popup stays open.
    /// </summary>
    public void ButtonCLicked()
    {
        if (soundController != null)
            soundController.ButtonSoundPlay();
        if (backBtn.activeInHierarchy && HZIncentivizedAd.isAvailable())
        {
            IntegrationManager.Instance.ShowRewardedVideoAds("Heyzapp");
            IntegrationManager.Instance.rewardHeyzapType = "LevelContinue";

            // UIManager and VehicleCamera are looked up again here. Start never fills
            // vehicleCamera, so this lookup is the only place it is set.
            uiManager = FindObjectOfType<UIManager>();
            vehicleCamera = FindObjectOfType<VehicleCamera>();
            uiManager.crashedImg.SetActive(false);
            vehicleCamera.isEndingPoint = false;
            Destroy(gameObject);
            // This still runs after Destroy, because Unity destroys the object at the end of the
            // frame, not at once.
            Time.timeScale = 1;
        }
        else if (!backBtn.activeInHierarchy)
        {
            Destroy(gameObject);
            Time.timeScale = 1;
            if (vehicleSelection != null)
                vehicleSelection.carsPanel.SetActive(true);
        }
    }
    /// <summary>
    /// Declining the offer asks UIManager for the GameOver popup with no delay, then closes this
    /// popup and unpauses time.
    /// </summary>
    public void BackButtonCLicked()
    {
        if (soundController != null)
            soundController.ButtonSoundPlay();
        uiManager = FindObjectOfType<UIManager>();
        if (uiManager != null)
        {
            uiManager.DelayPopUpShow("GameOver", 0);
            print("game over ");
        }
        Destroy(gameObject);
        Time.timeScale = 1;
    }
}
