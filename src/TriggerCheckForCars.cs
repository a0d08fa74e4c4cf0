using UnityEngine;

/// <summary>
/// Collider checker of the GamePlay scene; PlayerController marks hospitalCheck when a drop-off cut-scene starts.
/// </summary>
public class TriggerCheckForCars : MonoBehaviour
{
    public bool hospitalCheck;
}
