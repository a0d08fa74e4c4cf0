/*
 * Controls the player during a rescue mission. An arrow points at the current target. Entering the
 * pickup ring starts a timed chain: delayyfader_in runs the pickup cutscene, ShowSecondAnimation
 * plays its fades, and Delaystopcustomer hands control back with the casualty carried. Reaching
 * the destination either completes the level or starts a second task through Player2ndposition.
 * secondTaskCheck decides which of the level's first-task or "2" objects each step uses.
 * Collisions and triggers also handle crashes, star and ring pickups, rocks, and the switch
 * between flying and first-person modes. Much of the timing goes through Invoke and coroutines,
 * and the screen fader is shared by all of them.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour
{
    public UIManager ui_manager;
    SoundController soundController;
    LevelManager levelManager;
    public GameObject starParticlesEffect;
    CharacterBehaviour charactercontrol;

    public UnityEngine.UI.Image progressbarchild;
    public GameObject progressbarparent;
    /// <summary>
    /// While set, LateUpdate adds 0.01 to the bar each frame, so the bar fills after about 100
    /// frames whatever the frame rate.
    /// </summary>
    bool isprogressbarstart;

    ScreenFaderSB Sf;
    int followCounter;

    bool isParkingStart;
    bool Movementchk;
    bool Movementchk2;

    /// <summary>
    /// The object the arrow points at. When it is null, LateUpdate replaces it with the destination
    /// panel for the current task.
    /// </summary>
    public GameObject target;
    public GameObject arrowPointer;

    /// <summary>
    /// Set once the pickup ring is reached, so the progress-bar completion branch in LateUpdate can
    /// only run once.
    /// </summary>
    bool onlyOnce;
    public bool cameraCheckFinal;

    FlyingPlayerController flyingController;

    public bool alltaskCompleted;
    /// <summary>
    /// False during the first rescue. Player2ndposition sets it to true, and from then on the "2"
    /// objects of the level are used.
    /// </summary>
    public bool secondTaskCheck;
    TriggerCheckForCars ColliderChecker;
    public GameObject secondTaskDialogue;

    public GameObject FpsControl;
    public GameObject otherRendrer;
    public bool FPSmode;
    public bool FlyingMode;

    public GameObject ShoulderGun;
    public GameObject HandGun;

    public GameObject ShootButton;
    public GameObject FlyingButton;
	public GameObject yellowRing;

	public GameObject gamePlayCamera;
    /// <summary>
    /// Depends on LevelManager.Awake having already set currlevel. Start aims at the ring under
    /// task 0, moves the parent object to the level start, registers with GameController and
    /// removes the banner.
    /// </summary>
    void Start()
    {
        cameraCheckFinal = false;
        alltaskCompleted = false;
        secondTaskCheck = false;
        FlyingMode = true;
        FPSmode = false;
        followCounter = 0;
        levelManager = FindObjectOfType<LevelManager>();
        soundController = FindObjectOfType<SoundController>();
        Sf = FindObjectOfType<ScreenFaderSB>();
        ColliderChecker = FindObjectOfType<TriggerCheckForCars>();
        target = levelManager.currlevel.TaskList[0].transform.FindChild("YellowRing_Paint").gameObject;
        transform.parent.position = levelManager.currlevel.playerStartingPosition.transform.position;
        Debug.Log("target is : " + target.name);
		flyingController = GetComponent<FlyingPlayerController>();
		Singleton<GameController>.Instance.playerControl = this;

		IntegrationManager.Instance.DestroyBanner ();
    }

    /// <summary>
    /// Leaving first-person mode takes effect at once. Entering it goes through a timed coroutine,
    /// and FlyingMode only becomes false when that coroutine ends, about 2.1 s later.
    /// </summary>
    public void ChangePlayerMode()
    {
        if (FPSmode )
        {
            FPSmode = false;
            FlyingMode = true;
            FpsControl.SetActive(false);
			gamePlayCamera.SetActive (true);
            otherRendrer.GetComponent<SkinnedMeshRenderer>().enabled = true;
            Singleton<GameController>.Instance.flyPlayerControl.GetDistanceFromGround();
            Singleton<GameController>.Instance.flyPlayerControl.playerAnimator.SetTrigger("Hoslter");


            ShootButton.SetActive(false);
            FlyingButton.SetActive(true);

            ShoulderGun.SetActive(true);
            
        }

        else if (FlyingMode)
        {
            StartCoroutine(GunPickingAnimationFlow());
        }
    }

    /// <summary>
    /// Holsters, then after 0.8 s swaps the shoulder gun for the hand gun. After another 1.3 s it
    /// switches to first-person control, hides the body mesh and swaps the buttons.
    /// </summary>
    IEnumerator GunPickingAnimationFlow()
    {
        Singleton<GameController>.Instance.flyPlayerControl.playerAnimator.SetTrigger("Hoslter");
        yield return new WaitForSeconds(0.8f);
        ShoulderGun.SetActive(false);
        HandGun.SetActive(true);
        yield return new WaitForSeconds(1.3f);
        FPSmode = true;
        FlyingMode = false;
        FpsControl.SetActive(true);
		gamePlayCamera.SetActive (false);
        HandGun.SetActive(false);
        otherRendrer.GetComponent<SkinnedMeshRenderer>().enabled = false;

        ShootButton.SetActive(true);
        FlyingButton.SetActive(false);




    }
    /// <summary>
    /// Runs after movement, so the arrow faces the target from the position the player has for this
    /// frame.
    /// </summary>
    void LateUpdate()
    {
        if (target != null)
        {
            arrowPointer.transform.LookAt(target.transform);

        }
        else if (target == null)
        {

			// A null target is replaced on the same frame it is seen, so the arrow resumes
			// pointing on the next frame.
			if (!secondTaskCheck)
			{
				target = levelManager.currlevel.FinalDestinationPanel;
			}else if(secondTaskCheck)
			{
				target = levelManager.currlevel.FinalDestinationPanel2;
			}
        }

        if (isprogressbarstart)
        {
            progressbarchild.fillAmount = progressbarchild.fillAmount + 0.01f;
            if (progressbarchild.fillAmount >= 1)
            {
                // Because onlyOnce is set, a bar that fills after the ring was already reached
                // does not restart the pickup sequence.
                if (onlyOnce)
                {
                    return;

                }
                isprogressbarstart = false;
                isParkingStart = true;
                ui_manager.TaskTimerShow();
                Invoke("delayyfader_in", 1f);

                followCounter = 1;
                onlyOnce = true;
                target = null;
            }
        }
    }

    /// <summary>
    /// A solid hurdle hit shows the crash UI and plays the crash sounds. It turns off the object
    /// named "Sounds" and, 3 s later, silences all audio.
    /// </summary>
    void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.tag.Equals("AHurdles"))
        {
            progressbarparent.SetActive(false);
            ui_manager.VideoPopUpDelay();
            ui_manager.crashedImg.SetActive(true);
            ui_manager.vehiclesBtn.SetActive(false);

            if (soundController != null)
            {
                soundController.CarCrashSoundPlay();
                soundController.CrashSound();
            }
            GameObject.Find("Sounds").SetActive(false);
            Invoke("SoundRemoveDelay", 3);

        }
    }



    void DelayResetCam()
    {
    }

    /// <summary>
    /// Pauses and mutes all audio through the global AudioListener. This class never turns it back
    /// on.
    /// </summary>
    void SoundRemoveDelay()
    {
        AudioListener.pause = true;
        AudioListener.volume = 0;
    }

    /// <summary>
    /// After the delay, it sets up the second task. It moves the player to the second start and
    /// aims at task 1's ring. It sets alltaskCompleted, so the next destination hit can end the
    /// level, and shows the dialogue for 7 s.
    /// </summary>
    IEnumerator Player2ndposition(float sec) {

        yield return new WaitForSeconds(sec);
        transform.parent.position = levelManager.currlevel.playerStartingPosition2.transform.position;
        target = levelManager.currlevel.TaskList[1].transform.FindChild("YellowRing_Paint").gameObject;
        alltaskCompleted = true;
        flyingController.isCarryingState = false;
        TaskCamera2ndCalling();
        secondTaskCheck = true;
        secondTaskDialogue.SetActive(true);
        StartCoroutine(SecondTaskDiaFalse(7));

    }

    void ResetFinalDestination()
    {
        if (!secondTaskCheck)
        {
            levelManager.currlevel.Soldier_Out.SetActive(true);
        }
        else if (secondTaskCheck)
        {
            levelManager.currlevel.Soldier_Out2.SetActive(true);
        }
    }

    IEnumerator SecondTaskDiaFalse(float sec)
    {
        yield return new WaitForSeconds(sec);
        secondTaskDialogue.SetActive(false);
    }

    /// <summary>
    /// Matching is done on the exact object name or tag. The name checks are exclusive of each
    /// other, while the tag checks below are tested independently.
    /// </summary>
    void OnTriggerEnter(Collider coll)
    {

        // Reaching the ring starts the pickup cutscene 1 s later. Clearing target sends the arrow
        // to the destination panel, and the ring is destroyed after 0.2 s.
        if (coll.gameObject.name.Equals("YellowRing_Paint"))
        {
            print("initially it is calling to mave to word Hosptel");
            isprogressbarstart = false;
            isParkingStart = true;
            ui_manager.TaskTimerShow();
            Invoke("delayyfader_in", 1f);

            followCounter = 1;
            onlyOnce = true;
            target = null;
            Destroy(coll.gameObject, 0.2f);
            progressbarparent.SetActive(false);
            flyingController.ForFirstPoint();
        }
        else if (coll.gameObject.name.Equals("YellowRing_Lifter"))
        {
            ui_manager.TaskTimerShow();
            Invoke("DelayResetCam", 3f);
            target = null;
            Destroy(coll.gameObject, 0.2f);
        }
        else if (coll.gameObject.name.Equals("YellowRing_Oil"))
        {
            ui_manager.TaskTimerShow();
            // Requires a VehicleControl on this same object. The oil ring stops it by setting its
            // speed to 0.
            gameObject.GetComponent<VehicleControl>().speed = 0;
            target = null;
            Destroy(coll.gameObject, 0.2f);
        }
        else if(coll.gameObject.tag.Equals("AHurdles"))
        {
            // A hurdle trigger stops the camera from following, then runs the same crash path as
            // HurdlesDelay.
            GameObject.Find("Main Camera").GetComponent<VehicleCamera>().enabled = false;
            progressbarparent.SetActive(false);
            print("I AM CLLED");
            HurdlesDelay();
           
        }

        // For levels 1–10 the level completes after 7 s. From level 11 onward, the first arrival
        // starts the second task after 9 s, and the second arrival, with alltaskCompleted set,
        // completes after 9 s. On every arrival it fades in after 1 s, which triggers DDelay,
        // silences audio after 8 s and hides the trigger so it cannot fire again.
        if (coll.gameObject.tag.Equals("FinalDestination"))
        {

			// below code is showing messgae in difficulty/level depenent way .. 
			if (UIController.SelectedLevel <= 10) 
			{
				ui_manager.DelayPopUpShow ("LevelComplete", 7);
			} else if (UIController.SelectedLevel >= 11 && alltaskCompleted) 
			{
				
				ui_manager.DelayPopUpShow ("LevelComplete", 9 );
			} else 
			{
				levelManager.currlevel.TaskList[1].SetActive(true);
				ui_manager.TaskTimerShow();
                StartCoroutine(Player2ndposition(9));
				 print ("it is calling of next task position settingup");
			}
            StartCoroutine(FadeinDelay(1));
            Invoke("SoundRemoveDelay", 8f);
            coll.gameObject.SetActive(false);
            arrowPointer.SetActive(false);
            
            flyingController.StopPlayerGameIsOver(false);
        }

        // Fades in, and 1.5 s later Delay_second fades back out and brings in the army men.
        if (coll.gameObject.name.Equals("Circle"))
        {

            ScreenFaderSB.SF_Instance.IsFadeIn = true;
            ScreenFaderSB.SF_Instance.IsFadeOut = false;
            Invoke("Delay_second",1.5f);
            Destroy(coll.gameObject);
            if (soundController != null)
                soundController.GreenRingSoundPlay();
        }
        if (coll.gameObject.tag.Equals("GreenPointer"))
        {
            // The static counter feeds LevelCompleteUI, which gives 5 bonus points per ring.
            UIManager.RingCrossingCounter++;
            Destroy(coll.gameObject);
            if (soundController != null)
                soundController.GreenRingSoundPlay();
        }
        // Places the particle effect at the star's position, then destroys the star's parent. It
        // counts one star and marks the star bonus of 50.
        if (coll.gameObject.tag.Equals("Star"))
        {

            GameObject star = Instantiate(starParticlesEffect);
            star.transform.position = coll.gameObject.transform.position;

            Destroy(coll.gameObject.transform.parent.gameObject);
            print("star collide");
            if (soundController != null)
                soundController.StarsSoundPlay();

            UIController.LevelStar++;
            UIManager.isStarCollect = true;
        }

        if (coll.CompareTag("Rocks"))
        {
            // Each entry into a rock trigger costs 5 health. Staying inside costs nothing more.
            ui_manager.Decreasehealth(5);
        }
    }

    /// <summary>
    /// Leaving any trigger stops the progress bar; leaving the pickup ring also cancels every
    /// pending Invoke on this component.
    /// </summary>
    void OnTriggerExit(Collider coll)
    {

        if (coll.gameObject.name.Equals("YellowRing_Paint"))
        {
            progressbarparent.SetActive(false);
            progressbarchild.fillAmount = 0;
            CancelInvoke();
        }
        else if (coll.gameObject.name.Equals("YellowRing_Washing"))
        {
            print("YellowRing_Washing");
            // Leaving the washing or lifter ring stops UIManager's task timer. Leaving the lifter
            // ring also detaches this object from its parent.
            ui_manager.istasktimerStart = false;

        }

        else if (coll.gameObject.name.Equals("YellowRing_Lifter"))
        {
            print("YellowLifter");
            ui_manager.istasktimerStart = false;
            gameObject.transform.parent = null;

        }

        isprogressbarstart = false;


    }

    void OnTriggerStay(Collider coll)
    {
    }




    void Delay_1stpoint()
    {

        ui_manager.UIGameTotalTask();
        ui_manager.TaskDesciptionPanel(1);
    }

    /// <summary>
    /// Hides the vehicle controls and activates every ArmyManAsset entry. The fade out lands 1 s
    /// later.
    /// </summary>
    void Delay_second()
    {
        StartCoroutine(FadeoutDelay(1));

        ui_manager.VehicleControlsPanel.SetActive(false);
        for (int i = 0; i < levelManager.currlevel.ArmyManAsset.Length; i++)
        {
            levelManager.currlevel.ArmyManAsset[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Brings back normal play after the first drop-off. It hides the drop-off cutscene objects,
    /// turns the gameplay camera and the first two children back on, resets the flying controller
    /// and re-enables the joystick and arrow.
    /// </summary>
    void TaskCamera2ndCalling()
    {
        levelManager.currlevel.Soldier_Out.SetActive(false);
        levelManager.currlevel.Camera_LastPoint.SetActive(false);
        levelManager.currlevel.FinalDestinationPanel.SetActive(false);
        gamePlayCamera.SetActive(true);
        // Children are selected by index, so this object's first two children must be the ones
        // hidden during the cutscenes.
        transform.GetChild(0).gameObject.SetActive(true);
        transform.GetChild(1).gameObject.SetActive(true);
        flyingController.inHandPlayer.SetActive(false);
        flyingController.ResetPlayer();
        flyingController.joy.enable = true;
        arrowPointer.SetActive(true);
        flyingController.playerCurrentStateForinherits();
        levelManager.currlevel.tastFirstAccident.SetActive(false);
        // With a delay of 0, the fade in starts right away and the fade out follows 1 s later.
        StartCoroutine(FadeinAndOut(0));


        
        print("Next Task is started here after activation of main camera");
    }
    IEnumerator  FadeinAndOut(float sec ) {

        yield return new WaitForSeconds(sec);
        ScreenFaderSB.SF_Instance.IsFadeIn = true;
        ScreenFaderSB.SF_Instance.IsFadeOut = false;
        yield return new WaitForSeconds(1);
        ScreenFaderSB.SF_Instance.IsFadeIn = false;
        ScreenFaderSB.SF_Instance.IsFadeOut = true;
    }
    //////////////////////////////////////////////////////////////////////////
    void Delaystopcustomer()
    {
        if (!secondTaskCheck)
        {

            levelManager.currlevel.Soldier_IN.SetActive(false);
            levelManager.currlevel.Camera_IstPoint.SetActive(false);
            gamePlayCamera.SetActive(true);
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(true);
            arrowPointer.SetActive(true);
            // Levels 5 and 10 hide the stretcher here once the casualty is being carried.
            if (UIController.SelectedLevel == 5 || UIController.SelectedLevel==10)
            {
                levelManager.currlevel.stretchreObj.SetActive(false);
            }
            // Cancels any pending Invoke of this same method, so the hand-back cannot run twice.
            CancelInvoke("Delaystopcustomer");
            levelManager.currlevel.FinalDestinationPanel.SetActive(true);
            ui_manager.EnableFlyingButton();
        }
        else if (secondTaskCheck)
        {

            levelManager.currlevel.Soldier_IN2.SetActive(false);
            levelManager.currlevel.Camera_IstPoint2.SetActive(false);
            gamePlayCamera.SetActive(true);
            flyingController.isCarryingState = true;
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(true);
            arrowPointer.SetActive(true);
            Singleton<GameController>.Instance.playerControl.FpsControl.SetActive(false);
            CancelInvoke("Delaystopcustomer");
            levelManager.currlevel.FinalDestinationPanel2.SetActive(true);
            ui_manager.EnableFlyingButton();
        }
    }

    /// <summary>
    /// Starts the pickup cutscene. It fades in, switches to the cutscene camera and soldier, stops
    /// the player and retargets the arrow at the destination panel's first child. The cutscene then
    /// continues in ShowSecondAnimation after 5.5 s.
    /// </summary>
    void delayyfader_in()
    {
        if (!secondTaskCheck)
        {
            ScreenFaderSB.SF_Instance.IsFadeIn = true;
            ScreenFaderSB.SF_Instance.IsFadeOut = false;
            levelManager.currlevel.Camera_IstPoint.SetActive(true);
            levelManager.currlevel.Soldier_IN.SetActive(true);
            gamePlayCamera.SetActive(false);
            flyingController.StopPlayerGameIsOver(true);
            arrowPointer.SetActive(false);
            FlyingButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
            StartCoroutine(FadeoutDelay(1));

            // Started by name, with 5.5 passed as the sec argument of ShowSecondAnimation.
            StartCoroutine("ShowSecondAnimation", 5.5f);
            target = levelManager.currlevel.FinalDestinationPanel.transform.GetChild(0).gameObject;
        }
        else if (secondTaskCheck)
        {
            ScreenFaderSB.SF_Instance.IsFadeIn = true;
            ScreenFaderSB.SF_Instance.IsFadeOut = false;
            levelManager.currlevel.Camera_IstPoint2.SetActive(true);
            levelManager.currlevel.Soldier_IN2.SetActive(true);
            // On the second task, the first task's camera and soldier are also switched off, in
            // case they are still active.
            levelManager.currlevel.Camera_IstPoint.SetActive(false);
            levelManager.currlevel.Soldier_IN.SetActive(false);
            gamePlayCamera.SetActive(false);
            flyingController.StopPlayerGameIsOver(true);
            arrowPointer.SetActive(false);
            StartCoroutine(FadeoutDelay(1));

            StartCoroutine("ShowSecondAnimation", 5.5f);
            target = levelManager.currlevel.FinalDestinationPanel2.transform.GetChild(0).gameObject;
        }
    }

    /// <summary>
    /// The timeline runs as follows. The joystick is disabled. After 5.5 s the screen fades in.
    /// After another 0.75 s the level's hook runs, and after 0.5 s more the screen fades out and
    /// the stretcher appears. After 3 s it fades in again, and after 1 s it fades out. That adds up
    /// to 10.75 s before Delaystopcustomer hands control back in carrying mode.
    /// </summary>
    IEnumerator ShowSecondAnimation(float sec)
    {
        if(flyingController!=null)
            flyingController.EnableJoyStick(false);
        yield return new WaitForSeconds(sec);

        ScreenFaderSB.SF_Instance.IsFadeIn = true;
        ScreenFaderSB.SF_Instance.IsFadeOut = false;

        yield return new WaitForSeconds(0.75f);

        levelManager.currlevel.EnableSecondOfFirstAnim();
        yield return new WaitForSeconds(0.5f);
        ScreenFaderSB.SF_Instance.IsFadeIn = false;
        ScreenFaderSB.SF_Instance.IsFadeOut = true;
        // In levels 5 and 10 the soldier is hidden here, once the stretcher scene takes over.
        if (UIController.SelectedLevel == 5 || UIController.SelectedLevel == 10)
        {
            levelManager.currlevel.Soldier_IN.SetActive(false);
        }
        levelManager.currlevel.EnableWalkingStretchre(); 
        yield return new WaitForSeconds(3f);
        ScreenFaderSB.SF_Instance.IsFadeIn = true;
        ScreenFaderSB.SF_Instance.IsFadeOut = false;
        yield return new WaitForSeconds(1f);
        
        ScreenFaderSB.SF_Instance.IsFadeIn = false;
        ScreenFaderSB.SF_Instance.IsFadeOut = true;


        Delaystopcustomer();
        if (flyingController != null)
        {
            flyingController.EnableJoyStick(true);
            flyingController.ChangePlayerToCarrying();
            flyingController.EnableInHandPlayer(true);
        }
    }

    /// <summary>
    /// Starts the drop-off cutscene. It shows the outgoing soldier and the last-point camera, stops
    /// the player, sets hospitalCheck on the car trigger checker and fades out after 0.5 s.
    /// </summary>
    void DDelay()
    {
        if (!secondTaskCheck)
        {
            levelManager.currlevel.Soldier_Out.SetActive(true);
            levelManager.currlevel.Camera_LastPoint.SetActive(true);
            cameraCheckFinal = true;
            flyingController.StopPlayerGameIsOver(true);
            ColliderChecker.hospitalCheck = true;
            StartCoroutine(FadeoutDelay(0.5f));

        }
        else if (secondTaskCheck)
        {
            levelManager.currlevel.Soldier_Out2.SetActive(true);
            levelManager.currlevel.Camera_LastPoint.SetActive(true);
            cameraCheckFinal = true;
            flyingController.StopPlayerGameIsOver(true);
            ColliderChecker.hospitalCheck = true;
            StartCoroutine(FadeoutDelay(0.5f)); 

        }

    }

    /// <summary>
    /// The two fader flags are always set as an opposite pair, so only one direction is active at a
    /// time.
    /// </summary>
    IEnumerator FadeoutDelay(float sec)
    {
        yield return new WaitForSeconds(sec);

        ScreenFaderSB.SF_Instance.IsFadeOut = true;
        ScreenFaderSB.SF_Instance.IsFadeIn = false;
    }

    /// <summary>
    /// Invokes DDelay 0.5 s after the fade in, so the drop-off cutscene starts once the screen is
    /// covered.
    /// </summary>
    IEnumerator FadeinDelay(float sec)
    {
        yield return new WaitForSeconds(sec);

        ScreenFaderSB.SF_Instance.IsFadeIn = true;
        ScreenFaderSB.SF_Instance.IsFadeOut = false;

        Invoke("DDelay", 0.5f);

    }


    /// <summary>
    /// Shows the same crash UI and sounds as OnCollisionEnter, but leaves the "Sounds" object
    /// active. UIManager is looked up again before use.
    /// </summary>
    public void HurdlesDelay()
    {
        ui_manager = FindObjectOfType<UIManager>();
        ui_manager.VideoPopUpDelay();
        ui_manager.crashedImg.SetActive(true);
        ui_manager.vehiclesBtn.SetActive(false);

        if (soundController != null)
        {
            soundController.CarCrashSoundPlay();
            soundController.CrashSound();
        }
        Invoke("SoundRemoveDelay", 3);

    }

    /// <summary>
    /// DDelay is invoked directly at 1.5 s and again through FadeinDelay at 1 s + 0.5 s, so it is
    /// reached twice at about the same moment. The LevelComplete popup follows at 7 s, and audio is
    /// silenced at 8 s.
    /// </summary>
    public void Final_Call()
    {
        ui_manager.DelayPopUpShow("LevelComplete", 7);
        Invoke("DDelay", 1.5f);
        StartCoroutine(FadeinDelay(1));
        Invoke("SoundRemoveDelay", 8f);
        arrowPointer.SetActive(false);

    }


}
