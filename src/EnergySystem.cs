using UnityEngine;

/// <summary>
/// Owns the play energy kept in PlayerPrefs "Energy", at most 10. A player with no saved energy starts full.
/// </summary>
public class EnergySystem : MonoBehaviour
{
    public float maxEnergy = 10f;

    void Awake()
    {
        if (!PlayerPrefs.HasKey("Energy"))
        {
            PlayerPrefs.SetFloat("Energy", maxEnergy);
        }
    }

    public void UpdateEnergy(int val)
    {
        PlayerPrefs.SetFloat("Energy", Mathf.Clamp(PlayerPrefs.GetFloat("Energy") + val, 0, maxEnergy));
    }
}
