/*
 * Drives the level-complete screen, which inherits Home from BaseUI. On enable it logs the screen
 * and adds one energy point, up to a cap. Start adds a star for finishing without dying and
 * refreshes unlocked levels. It keeps the best star count, then computes the bonus, shows it and
 * adds it to the total score. NextPressed resets time and goes home.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleteUI : BaseUI
{

    public Text levelBonus_lbl;
    public Text starCollectBonus_lbl;
    public Text ringBonus_lbl;
    public Text totalBonus_lbl;

	int levelBonus;
	int starBonus;
	int ringBonus;
	int totalBonus;


	public GameObject doubleBonusBtn;
	public AudioClip scoreCounter_Clip;
	void OnEnable(){

		if(IntegrationManager.Instance!=null)
		{
			IntegrationManager.Instance.LogScreen(
				"LevelComplete Screen : Mission Mode : "+UIController.SelectedMissionMode+
				"Selected Level : "+UIController.SelectedLevel);
		}
        // Adds one point only while energy is below 10, so 9.5 becomes 10.5 but 10 stays 10.
        if (PlayerPrefs.GetFloat("Energy") < 10)
        {
            PlayerPrefs.SetFloat("Energy", PlayerPrefs.GetFloat("Energy") + 1);
        }
    }
	void Start () 
	{

		// Adds one star on top of any star pickups that PlayerController has already counted in
		// LevelStar.
		if (!UIManager.isPlayerDieOnce) 
		{
			UIController.LevelStar++;
		}

        LevelSelection.SetTotalUnlockLevels();

        // The stored star count only ever rises, so replaying a level with fewer stars keeps the
        // earlier best.
        if (LevelSelection.GetTotalStarsInEachLevel(UIController.SelectedLevel) < UIController.LevelStar)
        {
            LevelSelection.SetTotalStarsInEachLevel(UIController.LevelStar);
        }

        UpdateUI();
	}

	/// <summary>
	/// The bonus is 100, plus 50 if a star was collected, plus 5 per ring. For example, a star and
	/// 4 rings give 100 + 50 + 20 = 170, which is shown and passed to Constants.SetTotalScore.
	/// </summary>
	void UpdateUI()
	{
		levelBonus = 100;

		if (UIManager.isStarCollect) 
		{
			starBonus = 50;
		}
		else
			starBonus = 0;

        ringBonus = UIManager.RingCrossingCounter * 5;

        totalBonus = levelBonus + starBonus + ringBonus;

		levelBonus_lbl.text =""+levelBonus;
		starCollectBonus_lbl.text =""+starBonus;
        ringBonus_lbl.text = "" + ringBonus;
        totalBonus_lbl.text = ""+totalBonus;

		Constants.SetTotalScore (totalBonus);



    }
    public void NextPressed()
    {
        // Time.timeScale carries over between scenes, so it is reset before Home to avoid loading
        // the next scene paused.
        Time.timeScale = 1;
        Home();
    }
}
