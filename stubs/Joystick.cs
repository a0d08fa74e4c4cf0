// Stand-in for the on-screen joystick: the host sets its axes.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public bool enable = true;
    public float Horizontal;
    public float Vertical;
}
