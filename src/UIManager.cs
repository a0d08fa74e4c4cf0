/*
 * Runs the in-level interface. On Start it restores time scale, resets per-level statics, advances
 * the task counter once, starts in-game music, shows the controls popup if a stored flag is unset,
 * and registers itself with the GameController singleton. Tasks advance through UIGameTotalTask,
 * which counts completed tasks and asks the current level either for its next task or to disable
 * all tasks when the count reaches the total. GameOver, LevelComplete and GamePause freeze play by
 * setting Time.timeScale to 0, open their panel, hide the banner and show a video ad. Flying is
 * gated by a stamina bar that drains and refills at rates scaled by Time.deltaTime. When the
 * health bar empties, the code calls into the player and flying controllers.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour 
{
    public GameObject gameOver, levelComplete, pause, controlSettings, taskTimerPanel;
    public Text gameTotalTask_txt, eachTaskTimer_txt;
    [HideInInspector]
    public bool istasktimerStart;
    float localtasktimer;
    LevelManager levelManager;
    SoundController soundController;
    public GameObject VehicleControlsPanel;
    public TweenPosition taskDesPanel;
    public Text msgTaskDoing;
    public GameObject crashedImg;
    public Message_Popup messagepopup;
    VehicleCamera vehicleCamera;
    PlayerController playerController;
    bool isGameOver;
    public static bool isPlayerDieOnce = false;
    public static bool isStarCollect;
    public static int RingCrossingCounter;
    public GameObject crashPopUp, mainCam, storeUI, vehiclesBtn, timeBar;

    GameObject genPopUpObj;

    public GameObject flyingBtn;
    public FlyingPlayerController flyingHandler;
    public Image staminaImage;
    public Image healthImage;
    public GameObject hintPanelObj;
    [HideInInspector]
    public string[] TaskDescriptionList_new = new string[]
    {
        "Hi,\n Hey you're ready for the battle?!\n Oh yea im damn ready to fight our enemy","Hi,\n Hey you're ready for the battle?!\n Oh yea im damn ready to fight our enemy\nI had a great sleep last night and i feel great now....all set","Hi,\n I've got my ammunition done",
        "Hi,\n Craving to get onto the frontline", "Hi,\n It is done Captain\n Oh yea im damn ready to fight our enemy"
    };
    
    /// <summary>
    /// Starts at -1 because Start's first UIGameTotalTask call raises it to 0 before any task is
    /// done; each later call counts one finished task.
    /// </summary>
    int counterOfTaskDone = -1;
    bool isHintShowing;

    public float playerHealth = 100f;
    public float  currentHealth = 100f;

    void OnEnable()
    {
        if (IntegrationManager.Instance != null)
            IntegrationManager.Instance.LogScreen("Ingame Screen");
    }
    void Awake()
    {
        // Found in Awake so it is set before Start calls UIGameTotalTask, which dereferences it.
        levelManager = FindObjectOfType<LevelManager>();
        vehicleCamera = FindObjectOfType<VehicleCamera>();
    }
    void Start () 
    {
        // Time.timeScale survives scene loads, and GameOver, LevelComplete and GamePause set it to
        // 0, so without this reset a reloaded level would stay frozen.
        Time.timeScale = 1;
        UIGameTotalTask();

        soundController = FindObjectOfType<SoundController>();
        if (soundController != null)
            soundController.IngameMusicPlay();

        playerController = FindObjectOfType<PlayerController>();

     // The main menu writes 0 to this key, so entering a level from the menu clears the static.
     if(PlayerPrefs.GetInt("isPlayerDieOnce") ==0) 
       {
        isPlayerDieOnce = false;
       }
        isStarCollect = false;
        // Statics survive scene loads, so the star value and ring counter are reset here for each
        // new level.
        UIController.LevelStar = 1;
        RingCrossingCounter = 0;
        ControlsSettingsPopUp();
        messagepopup = FindObjectOfType<Message_Popup>();
        Singleton<GameController>.Instance.uiManager = this;
    }

    void ControlsSettingsPopUp()
    {
        // The default of 0 means the popup has not been shown yet; writing 1 afterwards keeps it
        // from appearing again.
        if (PlayerPrefs.GetInt("ControlsPopUpOnceShow", 0) == 0)
        {
            GameObject tempobj = Instantiate(controlSettings);
            tempobj.transform.SetParent(this.transform,false);
            PlayerPrefs.SetInt("ControlsPopUpOnceShow",1);
        }
    }

    void Update()
    {

       }

    public void TaskDesciptionPanel(int val)
    {
        if (val == 1)
        {
            taskDesPanel.enabled = true;
            taskDesPanel.PlayForward();
            // Random.Range with int arguments excludes the upper bound, so any index from 0 to
            // Length-1 can be picked.
            msgTaskDoing.text = TaskDescriptionList_new[UnityEngine.Random.Range(0, TaskDescriptionList_new.Length)];
        }
        else
        {
            taskDesPanel.enabled = true;
            taskDesPanel.PlayReverse();
        }
    }


    public void TaskTimerShow()
    {
              VehicleControlsPanel.SetActive(false);
              // Controls stay hidden for three seconds, then EnableController advances to the next
              // task and shows them again. The method is named by a string, so renaming
              // EnableController breaks this call without a compile error.
              Invoke("EnableController",3);
    }

    public void EnableControlButtons(bool isEnable)
    {
        VehicleControlsPanel.SetActive(isEnable);
        timeBar.SetActive(isEnable);
    }
    public void EnableController()
    {
        istasktimerStart = false;
        taskTimerPanel.SetActive(false);
        UIGameTotalTask();
        VehicleControlsPanel.SetActive(true);
    }

    public void UIGameTotalTask()
    {
        counterOfTaskDone++;
        // Example with TotalNoTask 3: the call from Start gives 0 and assigns a task, the next two
        // calls give 1 and 2 and assign more, and the call after that gives 3 and disables all
        // tasks.
        if (counterOfTaskDone == levelManager.currlevel.TotalNoTask)
        {
            levelManager.currlevel.DisableAllTask();
            print("taskcall");
        }
        else
        {
            levelManager.currlevel.AssignNextTask();
        }    
    }
    void CurrentTaskMsg(string val)
    {
        print("index = " + counterOfTaskDone);
        gameTotalTask_txt.text = string.Empty + val;
        gameTotalTask_txt.color = Color.white;
    }

    public void VideoPopUpDelay()
    {
        // Invoke uses scaled time, so this four-second delay does not run out while Time.timeScale
        // is 0.
        Invoke("WatchVideoPopUpShow", 4f);
    }
   public void WatchVideoPopUpShow()
    {
        crashPopUp.SetActive(true);
        vehiclesBtn.SetActive(false);
    }

    public void DelayPopUpShow(string val,float timeVal)
    {
        // val must name a method on this component, or nothing is called.
        Invoke(val, timeVal);
        print("game win");
    }

    void InstantiatePopUp(GameObject obj)
    {
        GameObject tempObj = Instantiate(obj);
        tempObj.transform.SetParent(this.gameObject.transform,false);
    }

    public void GameOver()
    {
        // Only the first call runs the game-over steps; every later call on this instance returns
        // at once.
        if (!isGameOver)
        {
            isGameOver = true;
        }
        else
            return;

        Time.timeScale = 0;
        gameOver.SetActive(true);

        AllAds allAds = FindObjectOfType<AllAds>();
        if (allAds != null)
        {
            allAds.HideBanner();
            allAds.ShowUnityVideo();
        }

        if(soundController != null)
        soundController.GameOverSound();

        vehicleCamera.CameraSwitch();
        // Stored flag is set to 1 while the static is set true, so Start's check on a restart
        // keeps the static true.
        PlayerPrefs.SetInt("isPlayerDieOnce",1);
        isPlayerDieOnce = true;
    }

    public void LevelComplete()
    {
        Time.timeScale = 0;
        levelComplete.SetActive(true);
        if (soundController != null)
            soundController.LevelCompleteSound();

        AllAds allAds = FindObjectOfType<AllAds>();
        if (allAds != null)
        {
            allAds.HideBanner();
            allAds.ShowUnityVideo();
        }
    }

    public void GamePause()
    {
        // Both the volume and the pause flag are changed, so both need restoring before sound is
        // heard again.
        AudioListener.volume = 0;
        AudioListener.pause = true;

        MainCamStatus(false);
        Time.timeScale = 0;
        pause.SetActive(true);
        // messagepopup is only looked up in Start, so pausing relies on Start having run.
        messagepopup.joySticke.SetActive(false);

        AllAds allAds = FindObjectOfType<AllAds>();
        if (allAds != null)
        {
            allAds.HideBanner();
            allAds.ShowUnityVideo();
        }
    }

    public void MainCamStatus(bool val)
    {
        mainCam.SetActive(val);
    }

    public void PressDown(bool isTouch)
    {
        Singleton<GameController>.Instance.canTouch = isTouch;
    }

    public void EnableFlyingButton()
    {
        flyingBtn.SetActive(true);
    }
        
	public void StartFlying(bool isStart)
	{
				// Flight can start only while more than 5% stamina is left; below that, a start
				// request is turned into a stop.
				if (staminaImage.fillAmount > 0.05f){
						flyingHandler.PlayerCurrentState (isStart);
				}
				else{
						flyingHandler.PlayerCurrentState (false);
				}
	}

	public void DecreaseStamina(bool isDecrease)
	{
				if(isDecrease){
						// Drains 0.075 of the bar per second of scaled time, so a full bar empties
						// in about 13.3 seconds. The cast back to float is needed because 0.075 is
						// a double.
						staminaImage.fillAmount = (float)(staminaImage.fillAmount - 0.075*Time.deltaTime);
						if (staminaImage.fillAmount < 0.05f){
							
								flyingHandler.PlayerCurrentState(false);
								ShowHintPanel();
						}
				}
				else{
						// Refills at 0.025 per second, so an empty bar takes 40 seconds to fill;
						// fillAmount itself is clamped to the 0 to 1 range.
						if(staminaImage.fillAmount < 1){
								staminaImage.fillAmount = (float)(staminaImage.fillAmount + 0.025*Time.deltaTime);
						}
				}
	}   

    public void RefillStamina()
    {
        staminaImage.fillAmount = 1;
    }
   
    public void Decreasehealth(float amount)
    {
        currentHealth = currentHealth - amount;
        // The bar shows the share of playerHealth left; for example 70 of 100 gives a fill of 0.7.
        healthImage.fillAmount = currentHealth / playerHealth;

		// fillAmount is clamped to 0 to 1, so any health at or below zero reads as 0 here.
		if (healthImage.fillAmount <= 0) {
			playerController.HurdlesDelay();
			flyingHandler.StopPlayerGameIsOver(false);
			flyingHandler.DisableJoyStick();
		}
    }

    void OffShake()
    {
		// The flag is passed as the string "false" because CameraShake takes a string.
		flyingHandler.CameraShake ("false");
    }

    public void ShowHintPanel()
    {
        // The flag stops repeated low-stamina calls from showing the panel again and stacking more
        // four-second timers.
        if (!isHintShowing)
        {
            hintPanelObj.SetActive(true);
            Invoke("OffHintPanel", 4f);
            isHintShowing = true;
        }
    }
  
    void OffHintPanel()
    {
        hintPanelObj.SetActive(false);
        isHintShowing = false;
    }
}
