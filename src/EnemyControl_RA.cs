using UnityEngine;

/// <summary>
/// Enemy control of a level; GameController keeps a reference to it.
/// </summary>
public class EnemyControl_RA : MonoBehaviour
{
}
