using UnityEngine;
using UnityEngine.UI;

public class PurchasingPopUp : MonoBehaviour
{
	/// <summary>
	/// The is purchase script attach to no and yes button for 
	/// confirmation of buying either car or color.
	/// and if gold is not enough then other settings will be initialize
	/// </summary>
    public bool isPurchase;

    public bool PurchasingType;  //1 for car, 0 for color

    public Text msg, title;

    public GameObject noBtn;

    public GameObject yesBtn;

    public GameObject backBtn;

    public GameObject storeBtn;

    public  GameObject storePop;


    void OnEnable()
    {
        PopUpInit();
        print("isPurchasing " + isPurchase);
    }

    void PopUpInit()
    {
        // isPurchase must be set before the object is enabled, because OnEnable builds the buttons
        // and text from it. Changing it while the pop-up is active has no effect until it is
        // enabled again.
        if (isPurchase)
        {
            noBtn.SetActive(true);
            yesBtn.SetActive(true);
            backBtn.SetActive(false);
            storeBtn.SetActive(false);

            msg.text = "Are You Sure ?";
            title.text = "Confirmation";
        }
        else
        {
            noBtn.SetActive(false);
            yesBtn.SetActive(false);
            backBtn.SetActive(true);
            storeBtn.SetActive(true);
            msg.text = "Not Enough Gold To Buy This \n Go To Store";
            title.text  = "Warning";
        }
    }

    public void NoBtnClicked()
    {
        BackBtnClicked();
    }

    public void YesBtnClicked()
    {
        // true buys the active vehicle, false buys the active color. This needs a VehicleSelection
        // in the scene.
        if (PurchasingType)
        {
            FindObjectOfType<VehicleSelection>().PurchaseActiveVehicle();
        }
        else
        {
            FindObjectOfType<VehicleSelection>().PurchaseActiveColor();
        }
        // The pop-up only hides here, so it can be shown again, and OnEnable will rebuild it from
        // the current isPurchase.
        BackBtnClicked();
    }

    public void BackBtnClicked()
    {
        gameObject.SetActive(false);
    }

    public void StoreBtnClicked()
    {
        storePop.SetActive(true);
    }
}
