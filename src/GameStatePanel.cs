/*
 * Runs the lucky-level bonus on a game-state panel. On start it finds the next unclaimed lucky
 * level at or above the selected level and shows it. On a level-clear panel whose level equals it,
 * the bonus button is unlocked. Claiming shows a random reward sprite and adds its gold. Closing
 * the congratulations panel marks that lucky level claimed in PlayerPrefs and moves to the next
 * one.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class GameStatePanel : MonoBehaviour {
    public GameObject ref_HandPointing;
    public AudioClip CoinSound;

    /// <summary>
    /// Scanned in array order, and the first unclaimed entry not below the selected level becomes
    /// the target, so ascending order yields the nearest one.
    /// </summary>
    public int[] luckyLevels;
    int selectedLevel;
    int levelStatus;
    int currentLuckyLevel;
    public Text ref_BonusText;
    public Text ref_bonusMsg;
    public Button ref_Bonus_btn;
    public GameObject ref_congratsPanel;

    public Image ref_Locker;

    public Image ref_inventory;
    public Sprite[] ref_inventorySprites;
    int luckyNo;

    int luckyIndex=0;

    public bool isLevelClearState;

    SoundController soundController;

    void setLuckyLevelStatus()
    {
        selectedLevel = UIController.SelectedLevel;
        // Example: luckyLevels {5, 10, 15} with level 7 and nothing claimed skips 5 and targets
        // 10; if no entry qualifies, the text is left unchanged and luckyIndex stays 0.
        for (int i=0;i<luckyLevels.Length; i++)
        {
            // Each claim is stored under "luckyLevelStatus" plus the array index, with 1 meaning
            // claimed.
            levelStatus = PlayerPrefs.GetInt("luckyLevelStatus" + i,0);
            if (selectedLevel <= luckyLevels[i] && levelStatus==0)
            {
                luckyIndex = i;
                currentLuckyLevel = luckyLevels[i];
                ref_BonusText.text = "on Level: " + currentLuckyLevel;
                updateBonusStatus();
                break;
            }
                
        }
    }

    void updateBonusStatus()
    {
        if (!isLevelClearState)
        {
            return;
        }
        
        // Only the exact lucky level unlocks the button; earlier levels just show which level to
        // reach.
        if (selectedLevel==luckyLevels[luckyIndex])
        {
            ref_Bonus_btn.interactable = true;
            if (ref_HandPointing!=null)
            {
                ref_HandPointing.SetActive(true);
            }
            if (ref_Locker!=null)
            {
                ref_Locker.enabled = false;
            }
            
        }
    }
    
    // Use this for initialization
    void Start () {

        setLuckyLevelStatus();

        soundController = FindObjectOfType<SoundController>();
    }
    

    public void openStore()
    {
    }

    public void showRewardPOP()
    {
        // The upper bound is excluded, so with 4 sprites luckyNo is 1 to 3, which shows sprite 0
        // to 2; a value above 3 shows a sprite but grants no gold and keeps the old message.
        luckyNo = UnityEngine.Random.Range(1, ref_inventorySprites.Length);
        Debug.Log("HELLO "+luckyNo);
        ref_inventory.sprite = ref_inventorySprites[luckyNo - 1];
        if (luckyNo==1)
        {
            ref_bonusMsg.text = "You have been awarded with 100 Gold";
            Constants.SetTotalCash(100);
        }
        else if (luckyNo == 2)
        {
            ref_bonusMsg.text = "You have been awarded with 150 Gold";
            Constants.SetTotalCash(150);
        }
        else if (luckyNo == 3)
        {
            ref_bonusMsg.text = "You have been awarded with 200 Gold";
            Constants.SetTotalCash(200);
        }
        ref_congratsPanel.SetActive(true);
    }

    public void disableCongratsPanel()
    {
        // Marks the current lucky level claimed before advancing, so setLuckyLevelStatus skips it
        // next time.
        PlayerPrefs.SetInt("luckyLevelStatus" + luckyIndex, 1);
        luckyIndex++;
        // Past the last entry the index stays on it, so the text keeps naming the final lucky
        // level.
        if (luckyIndex>=luckyLevels.Length)
        {
            luckyIndex = luckyLevels.Length - 1;
        }
        currentLuckyLevel = luckyLevels[luckyIndex];
        ref_BonusText.text = "On Level: " + currentLuckyLevel;
        ref_Bonus_btn.interactable = false;
        ref_congratsPanel.SetActive(false);
        if (ref_HandPointing!=null)
        {
            ref_HandPointing.SetActive(false);
        }

        if (ref_Locker != null)
        {
            ref_Locker.enabled = true;
        }
    }
    // Update is called once per frame
    void Update () {

    }
    public void bonusClick()
    {
        if (soundController!=null)
        {
            soundController.ButtonSoundPlay();
        }
        // Only opens the panel, since the reward itself comes from showRewardPOP.
        ref_congratsPanel.SetActive(true);
    }
}
