/*
 * Stores the chosen control scheme, tilt for "tilt" and buttons for any other value, then plays a
 * click, asks any VehicleCamera to reposition its buttons, and hides this panel.
 */
using UnityEngine;

public class VehicleSettings : MonoBehaviour 
{
	SoundController soundController;
    VehicleCamera vehicleCamera;
	void Start()
	{
		soundController = FindObjectOfType<SoundController>();
        vehicleCamera = FindObjectOfType<VehicleCamera>();
    }
	public void ControlSelection(string val)
	{
		if (soundController != null)
			soundController.ButtonSoundPlay();

		if (val == "tilt") 
		{
			Constants.SetVehicleControl("tilt");
		}
		else
		{
			Constants.SetVehicleControl("buttons");
		}

	  vehicleCamera = FindObjectOfType<VehicleCamera>();

		if(vehicleCamera != null)
		{
					vehicleCamera.SetButtonsPosition();
		}

      gameObject.SetActive(false);
	}
}
