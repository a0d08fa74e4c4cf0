/*
 * Static helpers over PlayerPrefs for the sound and music switches, the accumulated cash and
 * score, and the vehicle control mode. Adding cash or score also asks a UIController in the scene,
 * if there is one, to refresh its cash display.
 */
using UnityEngine;

public static class Constants
{
					public static bool isSoundOn ()   //isSoundOn is a bool function
					{ 
									// A stored 0 means on, so a switch whose key has never been
									// saved counts as on, and any other value means off.
									if (PlayerPrefs.GetInt ("sound", 0) == 0) {
													return true;
									}
									return false;
					}

					public static bool isMusicOn ()   
					{ 
									if (PlayerPrefs.GetInt ("music", 0) == 0) {
													return true;
									}
									return false;
					}

					public static void setMusic (int val)   
					{ 
									PlayerPrefs.SetInt ("music", val);
					}

					public static void setSound (int val){
									PlayerPrefs.SetInt ("sound", val);
					}

					public static int GetTotalCash (){
									return PlayerPrefs.GetInt ("TotalCash", 0);
					}

					/// <summary>
					/// Adds newVal to the stored total instead of replacing it: a total of 500 with
					/// newVal 100 stores 600.
					/// </summary>
					public static void SetTotalCash (int newVal){
									int oldCash = GetTotalCash ();
									int newCash = oldCash + newVal;
									PlayerPrefs.SetInt ("TotalCash", newCash);
									UpdateMainMenuUI ();
					}

					public static void ConsumeTotalCash (int consumeCash){
									int oldCash = GetTotalCash ();
									int newCash = oldCash - consumeCash;
									// The result is floored at zero, so consuming 300 from 200
									// stores 0, and no UI refresh is requested here.
									newCash = newCash < 0 ? 0 : newCash;
									PlayerPrefs.SetInt ("TotalCash", newCash);
					}

					public static void UpdateMainMenuUI ()
					{
									UIController uiController = GameObject.FindObjectOfType<UIController> ();
									if (uiController != null) {
													uiController.UpdateTotalCashUI ();
									}
					}

					public static int GetTotalScore (){
									return PlayerPrefs.GetInt ("TotalScore", 0);
					}

					public static void SetTotalScore (int newVal){
									int oldScore = GetTotalScore ();
									int newScore = oldScore + newVal;
									PlayerPrefs.SetInt ("TotalScore", newScore);
									// The refresh goes through UpdateMainMenuUI, which updates the
									// cash display.
									UpdateMainMenuUI ();
					}


					public static string GetVehicleControl ()
					{
									// Falls back to "tilt" when no control mode has been saved.
									return PlayerPrefs.GetString ("VehicleControl", "tilt");
					}


					public static void SetVehicleControl (string newVal)
					{		
									PlayerPrefs.SetString ("VehicleControl", newVal);
					}
}
