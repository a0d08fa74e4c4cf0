/*
 * Drives the vehicle selection screen. Arrow buttons or direct picks change Counter, and
 * ShowVehicle then activates only that vehicle and its stats, stores it as the selected vehicle,
 * and refreshes the lock, buy button and color buttons. Ownership of vehicles and colors is kept
 * in PlayerPrefs keys built from a prefix and an index, where 1 means owned, and the price arrays
 * use the same indices. Buy buttons only decide whether the purchase popup offers or refuses the
 * sale; the PurchaseActive methods spend the cash, mark the item owned and refresh the locks.
 * Continue spends one energy unless unlimited energy is owned, or else opens a message whose video
 * button can grant energy through a rewarded ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VehicleSelection : MonoBehaviour 
{
	public GameObject[] vehicleList;
    public GameObject[] vehicleBodyList;
    public Material[] vehicleMaterialList_1;
    public Material[] vehicleMaterialList_2;
    public Material[] vehicleMaterialList_3;
	[HideInInspector]
	public int Counter;
    [HideInInspector]
    public int ColorCounter;
	SoundController soundController;
	public GameObject loadingPanel, vehicleSelection_UI, MsgPopUp, carsPanel,mainCam;
	public Text EnergyMsg;
	public GameObject[] vehicle_LowerLockList;
    public GameObject[] ColorBtnList;
	public GameObject[] ColorList;
	public GameObject vehicle_CenterLock;
    public GameObject buyBtn, continueBtn;
	public Text vehicleBuy_txt;
	public GameObject[] StatsList;
    public GameObject purchasingPopUp;
    /// <summary>
    /// Prices are looked up by Counter and ColorCounter, so these arrays cover indices 0 to 4.
    /// </summary>
    int[] vehiclePriceList = new int[] { 5000, 6000, 7000, 8000, 10000 };
    int[] colorPriceList = new int[] { 1000, 1500, 2000, 2500, 3000 };

	void OnEnable()
	{
		// Hides the banner after one second and then every three seconds, so a banner shown later
		// on this screen is hidden again.
		InvokeRepeating ("HideBanner", 1.0f, 3.0f);
		if (IntegrationManager.Instance != null) 
			IntegrationManager.Instance.LogScreen("Vehicle Selection Screen");
	}

	void HideBanner()
	{
		AllAds allAds = FindObjectOfType<AllAds>();
		if (allAds != null)
			allAds.HideBanner ();
	}
		

	void Awake()
	{
			// Runs in Awake, so vehicle 0 (Counter starts at 0) is shown and saved as selected
			// early. Start then calls CenterLock and ColorEnable again after InitVehicleLock has
			// written the default keys.
			ShowVehicle ();
			soundController =  FindObjectOfType<SoundController>();
	}

	void Start()
	{
		InitVehicleLock ();
		VehicleLowerLocksEnable ();
		CenterLock ();
        ColorEnable();
    }
		

	void ShowVehicle()
	{
				for(int i = 0;i < vehicleList.Length; i++){
						vehicleList [i].SetActive (false);		
				}
				// All vehicles are hidden first, so exactly one is visible afterwards; Counter
				// must be a valid index into both vehicleList and StatsList.
				vehicleList [Counter].SetActive (true);
        SetSelectedVehicle(Counter);
		StatsShow ();
		CenterLock ();
        ColorEnable();
    }

	void InitVehicleLock()
	{
		// Runs only on first use: vehicle 0 is marked owned and the rest locked, with one key
		// written per lower lock entry.
		if (!PlayerPrefs.HasKey ("Vehicle_0")) 
		{
			for (int i = 0; i < vehicle_LowerLockList.Length; i++) 
			{
				if(i == 0)
				PlayerPrefs.SetInt ("Vehicle_"+i, 1);
				else
				PlayerPrefs.SetInt ("Vehicle_"+i, 0);
			}
		}
	}

	void VehicleLowerLocksEnable()
	{
		for (int i = 0; i < vehicle_LowerLockList.Length; i++) 
		{
			// A missing key reads as 0, so a vehicle with no stored key is treated as locked.
			if (PlayerPrefs.GetInt ("Vehicle_" + i) == 0) 
				vehicle_LowerLockList [i].SetActive (true);
			else
				vehicle_LowerLockList [i].SetActive (false);
		}
	}

	public void PurchaseActiveVehicle()
	{
            PlayerPrefs.SetInt("Vehicle_" + Counter, 1);
            Constants.ConsumeTotalCash(vehiclePriceList[Counter]);
            CenterLock();
			VehicleLowerLocksEnable();
    }

    public void PurchaseActiveColor()
    {
            PlayerPrefs.SetInt("Color_" + ColorCounter, 1);
            Constants.ConsumeTotalCash(colorPriceList[ColorCounter]);
            ColorEnable();
    }

    void ColorEnable()
    {
        for (int i = 0; i < ColorBtnList.Length; i++)
        {
            // A color without a stored 1 counts as locked: its lock button is shown and the color
            // itself cannot be clicked.
            if (PlayerPrefs.GetInt("Color_" + i) == 0)
            {
                ColorBtnList[i].SetActive(true);
                ColorList[i].GetComponent<Button>().interactable = false;
            }
        
            else
            {
                ColorBtnList[i].SetActive(false);
                ColorList[i].GetComponent<Button>().interactable = true;
            }
        }
    }

	void CenterLock()
	{
				// A locked vehicle shows the center lock and buy button and disables Continue; the
				// price text is updated in both cases.
				if (PlayerPrefs.GetInt ("Vehicle_" + Counter) == 0) {
			vehicle_CenterLock.SetActive (true);
                buyBtn.SetActive(true);
                 continueBtn.GetComponent<Button>().interactable= false;
        }
				else {
			vehicle_CenterLock.SetActive (false);
                buyBtn.SetActive(false);
                continueBtn.GetComponent<Button>().interactable = true;
                }
               vehicleBuy_txt.text = vehiclePriceList[Counter].ToString();
    }

	void StatsShow()
	{
			for(int i = 0; i < StatsList.Length; i++){
					StatsList [i].SetActive (false);
			}
			StatsList [Counter].SetActive (true);
    }


    public void ColorBuyBtnClicked(int index)
    {
        ColorCounter = index;

        // Cash is only compared here and nothing is spent yet. ColorCounter is set first so that
        // PurchaseActiveColor charges for this color.
        if (Constants.GetTotalCash() >= colorPriceList[index])
        {
            purchasingPopUp.GetComponent<PurchasingPopUp> ().isPurchase = true;
            print("buy success");
        }
        else
            {
                purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = false;
                print("not buy");
            }

            purchasingPopUp.SetActive(true);
        // false marks a color purchase and true a vehicle purchase, matching what the two buy
        // handlers set.
        purchasingPopUp.GetComponent<PurchasingPopUp>().PurchasingType = false;
    }

    public void vehicleBuyBtnClicked()
    {
        if (Constants.GetTotalCash() >= vehiclePriceList[Counter])
            purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = true;
        else
            purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = false;

        purchasingPopUp.SetActive(true);
        purchasingPopUp.GetComponent<PurchasingPopUp>().PurchasingType = true;
    }

	public void ArrowBtnClicked(string arrowName)
	{
					if (arrowName.Equals ("Left")) {
							// Wraps around to the end: with 3 vehicles, Counter 0 is set to 3,
							// then decremented to 2.
							if (Counter == 0)
									Counter = vehicleList.Length;
							Counter--;
							ShowVehicle ();
					} else {
							// At the last index, Counter is set to -1 so that the increment lands
							// on 0.
							if (Counter == vehicleList.Length - 1)
									Counter = -1;
							Counter++;
							ShowVehicle ();
					}

                if (soundController != null)
                    soundController.ButtonSoundPlay();
	}

    public void ColorClicked(int index)
    {
        if (soundController != null)
            soundController.ButtonSoundPlay();

        SetSelectedVehicleColor(index);

        // Only vehicles 0 to 2 have material lists; for any other vehicle the color is saved but
        // the body material is left unchanged.
        if (Counter == 0)
            vehicleBodyList[Counter].GetComponent<MeshRenderer>().material = vehicleMaterialList_1[index];
        else if (Counter == 1)
            vehicleBodyList[Counter].GetComponent<MeshRenderer>().material = vehicleMaterialList_2[index];
        else if (Counter == 2)
            vehicleBodyList[Counter].GetComponent<MeshRenderer>().material = vehicleMaterialList_3[index];
    }

	public void DirectVehicleShow(int index)
	{
						Counter = index;
						ShowVehicle ();

                    if (soundController != null)
                        soundController.ButtonSoundPlay();
	}

	public void ContinueBtnClicked()
	{

        if (soundController != null)
            soundController.ButtonSoundPlay();

		int energyLimit = 0;
		 
		// Owning unlimited energy raises the threshold to 10 and skips the deduction. Otherwise
		// energy must be above 0: for example, a stored 3 becomes 2 and loading starts, while a
		// stored 0 opens the message.
		if(PlayerPrefs.GetInt("UnlimitedEnergy") == 1)
				energyLimit = 10;

		if(PlayerPrefs.GetFloat("Energy") > energyLimit)
		{
			if(PlayerPrefs.GetInt("UnlimitedEnergy") != 1)
			PlayerPrefs.SetFloat("Energy",PlayerPrefs.GetFloat("Energy") - 1);

			loadingPanel.SetActive(true);
			vehicleSelection_UI.SetActive(false);
		}
		else
		{
        carsPanel.SetActive(false);
			MsgPopUp.SetActive(true);
		}
			
	}


	public void WatchVideoGetEnergy()
	{
				if (soundController != null)
					soundController.ButtonSoundPlay();
		
						// When no video is ready, the message stays open and shows the status text
						// instead.
						if (Heyzap.HZIncentivizedAd.isAvailable ()) 
						{
							IncentivizedHeyApp();
							MsgPopUp.SetActive(false);
						} 
						else 
							EnergyMsg.text = "Video Not Available Check Your Internet Connection!";
						}

	public void BackBtnPopUp()
	{
        if (soundController != null)
            soundController.ButtonSoundPlay();

        MsgPopUp.SetActive(false);
        carsPanel.SetActive(true);
	}

	public void BackBtnClicked()
	{
        if (soundController != null)
            soundController.ButtonSoundPlay();

            vehicleSelection_UI.SetActive (false);
            mainCam.SetActive(true);
            // Refreshes the menu's cash text, since purchases on this screen may have changed the
            // total.
            FindObjectOfType<UIController>().UpdateTotalCashUI();
	}

	public void UnlimitedEnergyClicked()
	{
        if (soundController != null)
            soundController.ButtonSoundPlay();

        IntegrationManager.Instance.PurchaseNonConsumable("UnlimitedEnergy");
	}

    public void SetSelectedVehicle(int index)
    {
        PlayerPrefs.SetInt("SelectedVehicle", index);
    }

    public void SetSelectedVehicleColor(int index)
    {
        PlayerPrefs.SetInt("SelectedVehicleColor", index);
    }

	public void IncentivizedHeyApp()
	{
		if(Heyzap.HZIncentivizedAd.isAvailable())
		{
			Heyzap.HZIncentivizedAd.show();  

			// The listener compares adState strings. Only a completed video grants one energy, and
			// only when an EnergySystem exists; it then starts loading the same way Continue does.
			Heyzap.HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) 
			{
				if ( adState.Equals("fetched_failed")) 
				{
					IntegrationManager.Instance.StatusTextChange("HZ FAiled");
				}
				
				if( adState.Equals("incentivized_result_complete") ) 
				{
					// the user has watched the ad and you should grant their reward here 
					IntegrationManager.Instance.StatusTextChange("HZ Complete");
					
					if(FindObjectOfType<EnergySystem> () != null)
					{
						FindObjectOfType<EnergySystem> ().UpdateEnergy (1);

						loadingPanel.SetActive(true);
						vehicleSelection_UI.SetActive(false);
					}
				}          	
				if( adState.Equals("incentivized_result_incomplete") )                    
				{
					IntegrationManager.Instance.StatusTextChange("HZ incomplete");
				} 
			};  
			
			Heyzap.HZIncentivizedAd.setDisplayListener(listener);
		}
		else
			IntegrationManager.Instance.StatusTextChange ("hz not initialise");

		// A fetch is requested in both branches, so a video may be ready for the next request.
		Heyzap.HZIncentivizedAd.fetch(); 
	}

}
