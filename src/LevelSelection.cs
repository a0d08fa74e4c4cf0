/*
 * Drives the level-select screen for the current mission mode and keeps progress in PlayerPrefs
 * under keys built from UIController.SelectedMissionMode. Start makes sure the unlock key exists,
 * then gives the unlocked level buttons their sprites, enables them and lights their saved stars.
 * Clicking a level stores it in UIController.SelectedLevel, shows its objective icons and enables
 * the play button. The play button spends energy and opens the loading panel. The static getters
 * and setters let other screens read and save the unlock count and best stars for the selected
 * level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{

    /// <summary>
    /// Level buttons in level order, so index n is level n+1, matching the star key read with n+1.
    /// </summary>
    public GameObject[] levelList;
    /// <summary>
    /// Entries 0 to 2 rotate over unlocked buttons, and entry 3 is the image given to locked
    /// buttons.
    /// </summary>
    public Sprite[] LevelImgList;
    /// <summary>
    /// Rotating index into LevelImgList for unlocked buttons, which runs 0, 1, 2 and then back to
    /// 0.
    /// </summary>
    private int LocalCounter;
    public GameObject[] totalObjectivesList;
    public GameObject LevelUIPanel;
    private UIController uiController;
    private SoundController soundController;
    public GameObject playBtn;
    public GameObject loadingPanel;
    /// <summary>
    /// Objective counts per level for each mode, indexed by level number minus one; every level in
    /// every mode shows four objectives.
    /// </summary>
    private int[] EasyModeNoOfTask = { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 };
    private int[] MediumModeNoOfTask = { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 };
    private int[] HardModeNoOfTask = { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 };


    /// <summary>
    /// Star icons for one level, set in the inspector; totalStar needs at least three entries
    /// because DisableAllStars touches indices 0 to 2.
    /// </summary>
    [System.Serializable]
    public class Stars
    {
        public string name;
        public GameObject[] totalStar;

    }



    public Stars[] levelwiseStars;


    private void OnEnable()
    {
        // Screen logging is skipped when no IntegrationManager instance exists.
        if (IntegrationManager.Instance !=null)
        {
            IntegrationManager.Instance.LogScreen("Level Selection Screen");
        }
    }

    void Start()
    {
        Initialize();
        CheckToUpdateLevelsUnlock();
        uiController = FindObjectOfType<UIController>();
        soundController = FindObjectOfType<SoundController>();
    }
    void Initialize()
    {
        // Each mission mode keeps its own unlock count; a mode seen for the first time starts at
        // 1, so level 1 is playable.
        string levelKey = "MissionMode_" + UIController.SelectedMissionMode;
        if (!PlayerPrefs.HasKey(levelKey))
            PlayerPrefs.SetInt(levelKey, 1);
      
    }

    /// <summary>
    /// PlayerPrefs returns 0 for a key that was never written, which would leave every button
    /// locked, so Initialize writes the key first.
    /// </summary>
    public static int GetTotalUnlockLevels()
    {
        return PlayerPrefs.GetInt("MissionMode_" + UIController.SelectedMissionMode);
    }

    /// <summary>
    /// Unlocks the next level only when the finished level is the highest unlocked one: stored 3
    /// and SelectedLevel 3 becomes 4, while replaying level 2 changes nothing; finishing level 20
    /// or above never raises the count.
    /// </summary>
    public static void SetTotalUnlockLevels()
    {
        if (UIController.SelectedLevel < 20)
        {
            if (UIController.SelectedLevel == GetTotalUnlockLevels())
            {
                int levelsUnlocked = GetTotalUnlockLevels();
                levelsUnlocked += 1;
                PlayerPrefs.SetInt("MissionMode_" + UIController.SelectedMissionMode, levelsUnlocked);
            }
        }
    }

  

    /// <summary>
    /// Level numbers start at 1; a level never finished reads 0 stars.
    /// </summary>
    public static int GetTotalStarsInEachLevel(int levelno)
    {
        return PlayerPrefs.GetInt("MissionModeStars_" + UIController.SelectedMissionMode + "_" + levelno, 0);

    }
    public static void SetTotalStarsInEachLevel(int newVal)
    {
        // Saves only when this run's stars beat the stored count, so the best result is kept,
        // capped at 3. For example, stored 1 and new 2 gives 2.
        if (UIController.LevelStar > GetTotalStarsInEachLevel(UIController.SelectedLevel))
        {
            int stars = newVal;
            if (stars > 3)
            {
                stars = 3;

            }
            PlayerPrefs.SetInt("MissionModeStars_" + UIController.SelectedMissionMode + "_" + UIController.SelectedLevel, stars);
        }
    }

    /// <summary>
    /// Fixed at 20 levels with 3 stars each, so levelwiseStars must hold at least 20 entries.
    /// </summary>
    private void DisableAllStars()
    {
        for (int a = 0; a < 20; a++)
        {
            for (int i = 0; i < 3; i++)
            {
                levelwiseStars[a].totalStar[i].SetActive(false);
            }
        }
    }

    public void CheckToUpdateLevelsUnlock()
    {
        // Writes the unlock key again in case the mission mode changed since Start.
        Initialize();
        int unlockLevels = 0;
        int totalStars = 0;
        // Puts buttons back to the locked image and disables them; the loop below re-enables the
        // first unlockLevels of them.
        for (int i = 0; i < 10; i++)
        {
            levelList[i].GetComponent<Button>().interactable = false;
            levelList[i].GetComponent<Image>().sprite = LevelImgList[3];
        }
        unlockLevels = GetTotalUnlockLevels();
        // Clears every star first so no level keeps stars shown from an earlier refresh.
        DisableAllStars();
     
        LocalCounter = 0;
        for (int n = 0; n < unlockLevels; n++)
        {
            // With four unlocked levels the buttons get sprites 0, 1, 2, 0, and each is resized to
            // its sprite's native size.
            levelList[n].GetComponent<Image>().sprite = LevelImgList[LocalCounter];
            levelList[n].GetComponent<Button>().interactable = true;
            levelList[n].GetComponent<Image>().SetNativeSize();
            if (LocalCounter == 2)
                LocalCounter = 0;
            else
                LocalCounter++;

            // n is the 0-based button index, while the star key uses the level number n+1.
            totalStars = GetTotalStarsInEachLevel(n + 1);
            for (int s = 0; s < totalStars; s++)
            {
                levelwiseStars[n].totalStar[s].SetActive(true);
            }
        }

       

    }

    /// <summary>
    /// val is the 1-based level number sent by the clicked button.
    /// </summary>
    public void LevelsClick(int val)
    {

        LevelObjectiveDescription(val);
        UIController.SelectedLevel = val;
        playBtn.GetComponent<Button>().interactable = true;
        if (soundController != null)
            soundController.ButtonSoundPlay();
    }

    public void PlayBtnClicked()
    {
        if (soundController != null)
            soundController.ButtonSoundPlay();

        AllAds allAds = FindObjectOfType<AllAds>();
        if (allAds != null)
        {
            allAds.HideBanner();
        }
        if (soundController != null)
            soundController.ButtonSoundPlay();

        // Energy check: with unlimited energy on, stored Energy must exceed 20 and is not reduced;
        // otherwise it must exceed 0 and one point is spent, so 5 becomes 4. Below the threshold
        // the loading panel does not open.
        int unlimitedEnergy = 0;
        if (PlayerPrefs.GetInt("UnlimitedEnergy") == 1)
        {
            unlimitedEnergy = 20;
        }
        if (PlayerPrefs.GetFloat("Energy") > unlimitedEnergy)
        {
            if (PlayerPrefs.GetInt("UnlimitedEnergy") != 1)
            {
                PlayerPrefs.SetFloat("Energy", PlayerPrefs.GetFloat("Energy")-1);
            }
            loadingPanel.SetActive(true);
        }
    }

    public void BackBtnClicked()
    {
        StartCoroutine(WaitForDelay(0));
        // Moves the level panel to x 440, keeping its y, before UIController plays tween 2.
        LevelUIPanel.transform.localPosition = new Vector2(440, LevelUIPanel.transform.localPosition.y);
        uiController.PlayTweenAnim(2);
        // Play stays disabled until another level is clicked.
        playBtn.GetComponent<Button>().interactable = false;
        if (soundController != null)
            soundController.ButtonSoundPlay();

        AllAds allAds = FindObjectOfType<AllAds>();
        if (allAds != null)
        {
            allAds.ShowBanner();
        }
    }

    /// <summary>
    /// Acts 0.1 seconds after the call; case 0 hides every objective icon.
    /// </summary>
    IEnumerator WaitForDelay(int val)
    {
        yield return new WaitForSeconds(0.1f);

        switch (val)
        {
            case 0:
                {
                    for (int i = 0; i < totalObjectivesList.Length; i++)
                    {
                        totalObjectivesList[i].SetActive(false);
                    }
                    break;
                }
        }
    }

    private void LevelObjectiveDescription(int val)
    {
        int TotalTask = 0;
        // Modes 1 to 3 are handled; any other mode leaves TotalTask at 0, so every objective icon
        // stays hidden.
        if (UIController.SelectedMissionMode == 1)
        {
            TotalTask = EasyModeNoOfTask[val - 1];
        }
        else if (UIController.SelectedMissionMode == 2)
        {
            TotalTask = MediumModeNoOfTask[val - 1];
        }
        else if (UIController.SelectedMissionMode == 3)
        {
            TotalTask = HardModeNoOfTask[val - 1];
        }


        for (int i = 0; i < totalObjectivesList.Length; i++)
        {
            totalObjectivesList[i].SetActive(false);
        }


        // totalObjectivesList needs at least TotalTask entries.
        for (int i = 0; i < TotalTask;i++)
        {
            totalObjectivesList[i].SetActive(true);

        }

    }

}
