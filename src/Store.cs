/*
 * Store panel that plays its entrance tween on start and fills the gold pack price labels from
 * Android in-app product details. Its buttons pass purchases to IntegrationManager or close the
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// This class handles the Store functionality

public class Store : MonoBehaviour {

    public TweenPosition tweenPos;
    public Text[] goldPrices;
    public int[] PriceVales = {3, 5, 7};

	void Start ()
    {
       tweenPos.enabled = true;
       // The tween is reset before PlayForward so it starts from its beginning position.
       tweenPos.ResetToBeginning();
       tweenPos.PlayForward();
       SetServerValues();
	}


    void SetServerValues()
    {
        print("server values");
        // -----Store-----
        GoogleProductTemplate goldPackInfo;
        // goldPrices and PriceVales are indexed by consumable index, so both need as many entries
        // as there are consumables.
        for (int i = 0; i < IntegrationManager.Instance.inappsManager.Consumable.Length; i++)
        {
            goldPackInfo =
            AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails(IntegrationManager.Instance.inappsManager.Consumable [i].BundleID);
            
            if (goldPackInfo != null)
            {
                goldPrices [i].text = goldPackInfo.LocalizedPrice;
            }
            else
            {
                // Fallback when no product details are found; index 0 shows "3.99$".
                goldPrices [i].text = PriceVales[i] + ".99$";
            }
        }
  }

 
    void  Update ()
    {
	
	}

    public void BackBtnClicked()
    {
        // In the main menu the store is destroyed; in any other scene it is only hidden.
        if (SceneManager.GetActiveScene().name == "MainMenu")
        {
            Destroy(gameObject);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void Back_BtnClicked()
    {
        gameObject.SetActive(false);
    }

    public void CurrencyPack(string val)
    {

        IntegrationManager.Instance.PurchaseConsumable(val);
    
    }

}
