// Stand-in for asset-store components the scripts only name as field types: empty.
using UnityEngine;

public class RFPS_DamageManager : MonoBehaviour { }

public class StairDismount : MonoBehaviour { }

public class CharacterBehaviour : MonoBehaviour { }
