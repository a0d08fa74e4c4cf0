using UnityEngine;

/// <summary>
/// Terrorists of a level; GameController keeps a reference to it.
/// </summary>
public class TerroristController : MonoBehaviour
{
}
