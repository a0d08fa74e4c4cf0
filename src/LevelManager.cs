/*
 * Prepares a level on Awake. It reads the chosen vehicle and color from PlayerPrefs to pick a
 * material, then activates the one level object that matches the selected mission mode and level.
 * It exposes that object's Level component as currlevel, which PlayerController and the other
 * scripts read from then on.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	public Material[] CarColorList_1;
	public Material[] CarColorList_2;
	public Material[] CarColorList_3;

    public GameObject[] LevelList;
    public Level currlevel;

	int CarIndex;
	[HideInInspector]
	public Material carColorGen;


	void OnEnable()
	{
	}
	/// <summary>
	/// Runs in Awake so that currlevel is already set when PlayerController.Start reads it.
	/// </summary>
	void Awake () 
	{
		CarEnable ();
        CheckLevelToEnable();
	}


	void ChangeSkyBox()
	{
		int missionMode = UIController.SelectedMissionMode;

		switch (missionMode) 
		{  //Mission Mode 1 
		case 1: 
			break;
			//Mission Mode 2 
		case 2:
			break;

			//Mission Mode 3 
		case 3:
			break;

		} 
	}

	void CarEnable()
	{
		CarIndex =  PlayerPrefs.GetInt ("SelectedVehicle",0);
		CarColorChange (); 
	}

	/// <summary>
	/// Vehicle index 0, 1 or 2 picks which color list to use. The stored color index must fit that
	/// list. Any other vehicle index leaves carColorGen unchanged.
	/// </summary>
	public void CarColorChange()
	{
		
		int ColorTextureIndex = PlayerPrefs.GetInt ("SelectedVehicleColor",0);

		if (CarIndex == 0) 
		{

			carColorGen = CarColorList_1 [ColorTextureIndex];
		}
		else if (CarIndex == 1)
		{
			carColorGen = CarColorList_2 [ColorTextureIndex];
		}

		else if (CarIndex == 2)
		{
			carColorGen = CarColorList_3 [ColorTextureIndex];
		} 
	}

    /// <summary>
    /// Levels are laid out ten per mode and are 1-based. For example, mode 2, level 3 gives index
    /// 13, which is LevelList[12].
    /// </summary>
    void CheckLevelToEnable()
    {
        int levelIndex = 0;

        if (UIController.SelectedMissionMode == 1)
        {
            levelIndex = UIController.SelectedLevel;
        }
        else if (UIController.SelectedMissionMode == 2)
        {
            levelIndex = 10 + UIController.SelectedLevel;
        }
        else if (UIController.SelectedMissionMode == 3)
        {
            levelIndex = 20 + UIController.SelectedLevel;
        }
        LevelList[levelIndex - 1].SetActive(true);
        currlevel = LevelList[levelIndex - 1].GetComponent<Level>();
    }
}
