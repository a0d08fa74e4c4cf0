// Stand-in for the vehicle kit's VehicleCamera and VehicleControl: plain state, no camera work or driving.
using UnityEngine;

public class VehicleCamera : MonoBehaviour
{
    public bool isEndingPoint;
    public int view;
    public string controlMode;

    public void CameraSwitch() { view = (view + 1) % 3; }

    public void SetButtonsPosition() { controlMode = PlayerPrefs.GetString("VehicleControl", "tilt"); }
}

public class VehicleControl : MonoBehaviour
{
    public float speed;
}
