/*
 * Plays the intro and the GamePlay scene of mission mode 1 through Play.Do commands and checks
 * scene state, timers, HUD bars and flags after each step. Begin reaches a running level:
 * PickLevel opens the menu as a returning player with the level chosen, then GamePlay loads and
 * the briefing closes. Fly starts flying, holds the stick for a time and lets go; the timings rest
 * on the rig moving 12 units a second (1.25 s east puts it at x 15, 3 s north at the ring's z 36),
 * so most flights end on a trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The jobs of the intro, briefing, countdown, rescue, flying, shooting and crash, and the rules they rest on.
/// Every level starts the rig at (0,0,0); its ring is at (0,0,36), the hospital at (36,0,36), the second task 60 east.
/// </summary>
public class GameplayTests
{
    /// <summary>The menu with mission mode 1 and level N picked, as a returning player (no intro) has it.</summary>
    static void PickLevel(int level)
    {
        Play.ToMainMenu();
        PlayerPrefs.SetInt("PlayerFirstTime", 0);
        Play.Do("call UIController.PressedMissionMode 1", "call LevelSelection.LevelsClick " + level);
    }

    /// <summary>GamePlay of level N after the briefing's Exit: HUD, joystick and timer running.</summary>
    static UIManager Begin(int level)
    {
        PickLevel(level);
        // Loads GamePlay straight from the menu, closes the briefing and waits 1.5 s so the timer
        // is already counting.
        Play.Do("scene GamePlay", "call Message_Popup.Exit", "wait 1.5");
        return Play.Find<UIManager>();
    }

    static void Fly(string stick, float seconds) =>
        Play.Do("call UIManager.StartFlying true", "stick " + stick, "wait " + seconds, "stick 0 0");

    static Level CurrentLevel => Play.Find<LevelManager>().currlevel;
    static PlayerController Player => Play.Find<PlayerController>();
    static Vector3 Rig => GameObject.Find("PlayerRig").transform.position;

    [Fact]
    public void IntroFiresThreeMissilesWalksTheHeroAndOpensGamePlay()
    {
        Play.ToMainMenu();
        // A first-time player: Play goes through the loading screen to the Animation scene with
        // the intro music.
        Play.Do("call UIController.PressedMissionMode 1", "call LevelSelection.LevelsClick 1", "call LevelSelection.PlayBtnClicked",
            "wait 3.5", "call Loading.ContinueBtnClicked", "wait 0.2");
        Assert.Equal("Animation", SceneManager.GetActiveScene().name);
        Assert.Equal("intro_music", Play.Find<SoundController>().GetComponent<AudioSource>().clip.name);

        // The waits add up to 0.9, 1.5, 2.5, 3.5 and 5.5 s: the first missile appears between 0.9
        // and 1.5 s, the next two a second apart, and no fourth follows.
        Play.Do("call Cam1_Controller.Call_MissileFunc");
        foreach (var (wait, missiles) in new[] { (0.9f, 0), (0.6f, 1), (1f, 2), (1f, 3), (2f, 3) })
        {
            Play.Do("wait " + wait);
            Assert.Equal(missiles, Object.FindObjectsOfType<Move>().Length);
        }

        GameObject[] shots = Play.Find<AnimationHandler>().totalScenes;
        // OpenNextScene 2 leaves only the third shot active.
        Play.Do("call Cam1_Controller.OpenNext", "call AnimationHandler.OpenNextScene 2");
        Assert.Equal(new[] { false, false, true, false, false }, System.Array.ConvertAll(shots, s => s.activeSelf));

        Cam_4 rescue = Play.Find<Cam_4>();
        // Movement 0 lifts the hero to about y 2 within a second; movement 1 sets the Walk trigger
        // and carries it to z 0.5–1 in 2 s; movements 2 and 3 parent the Target under
        // Player_BodyPart.
        Play.Do("call Cam_4.Change_Movement 0", "wait 1");
        Assert.Equal(2f, rescue.Player.transform.position.y, 1);
        Play.Do("call Cam_4.Change_Movement 1", "wait 2");
        Assert.Equal("Walk", rescue.Player.GetComponent<Animator>().lastTrigger);
        Assert.InRange(rescue.Player.transform.position.z, 0.5f, 1f);
        Play.Do("call Cam_4.Change_Movement 2", "call Cam_4.Change_Movement 3");
        Assert.Same(rescue.Player_BodyPart.transform, rescue.Target.transform.parent);

        // OpenNext moves from shot 2 to shot 3; OpenGamePlay then loads GamePlay.
        Play.Do("call Cam_4.OpenNext");
        Assert.True(shots[3].activeSelf && !shots[2].activeSelf);
        Play.Do("call ScreenFaderSB.OpenGamePlay", "wait 0.1");
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void BriefingTypesTheLevelsTextAtTheFollowObjectAndExitStartsPlay()
    {
        PickLevel(12);
        // Loads the scene itself and runs one frame, so the level's objects exist and have woken
        // but not started.
        SceneManager.LoadScene("GamePlay");
        EngineHost.Frame();
        // Built and awoken, not yet started: the rig stands elsewhere, so the camera's place shows that it follows it.
        GameObject.Find("PlayerRig").transform.position = new Vector3(5, 0, 7);
        Play.Do("wait 6");
        Message_Popup brief = Play.Find<Message_Popup>();
        Assert.Equal("Level # 12", brief.Title.text);
        Assert.Equal("\"Private heli got Accident And Some of Civilain have Injured, Find where it take place and Rescue them\"", brief.Message1.text);
        Assert.Equal("\"Time Is too short, civilian are in critical condition\"", brief.Message2.text);
        // The follow object stands 3 above and 6 behind the moved rig: (5, 0, 7) gives (5, 3, 1).
        Assert.Equal(new Vector3(5, 3, 1), brief.GameObjectOn.transform.position);
        // After 6 s with the briefing open the timer has not started.
        Assert.False(brief.startTimer);

        // Exit starts the timer, shows the HUD and joystick and hides the start camera UI; level
        // 12's label reads 110 a little over a second later.
        Play.Do("call Message_Popup.Exit", "wait 1.1");
        Assert.True(brief.startTimer && brief.GameplayUI.activeSelf && brief.joySticke.activeSelf);
        Assert.False(brief.StartCameraUI.activeSelf);
        Assert.Equal("Time Left:110", CurrentLevel.TimeText.text);
    }

    [Fact]
    public void CountdownReachesZeroThenCrashImageAndFourSecondsLaterTheContinuePopUp()
    {
        UIManager ui = Begin(3);
        // Two seconds of play take the level's 120 down to 118.
        Play.Do("wait 2");
        Assert.Equal("Time Left:118", CurrentLevel.TimeText.text);
        CurrentLevel.time = 1; // the last second of the level's 120
        Play.Do("wait 1.2");
        // The label stops at 0 and the crash image shows at once; the continue pop-up follows 4 s
        // later and hides the vehicles button.
        Assert.Equal("Time Left:0", CurrentLevel.TimeText.text);
        Assert.True(ui.crashedImg.activeSelf);
        Assert.False(ui.crashPopUp.activeSelf);
        Play.Do("wait 4");
        Assert.True(ui.crashPopUp.activeSelf);
        Assert.False(ui.vehiclesBtn.activeSelf);
    }

    [Fact]
    public void RingPicksUpTheCivilianAndTheHospitalCompletesLevelUpToTen()
    {
        UIManager ui = Begin(4);
        // 3 s north at 12 units a second reach the ring at z 36; 1.1 s later the pick-up camera
        // and soldier show, the fader is darkening and the target is the first hospital's child.
        Fly("0 1", 3);
        Play.Do("wait 1.1");
        Level level = CurrentLevel;
        Assert.True(level.Camera_IstPoint.activeSelf && level.Soldier_IN.activeSelf);
        Assert.True(Play.Find<ScreenFaderSB>().FaderImage.color.a > 0);
        Assert.Same(level.FinalDestinationPanel.transform.GetChild(0).gameObject, Player.target);

        // 11 s later the civilian is carried, the arrow shows and the hospital marker is active.
        Play.Do("wait 11");
        FlyingPlayerController fly = Play.Find<FlyingPlayerController>();
        Assert.True(fly.isCarryingState && fly.inHandPlayer.activeSelf && Player.arrowPointer.activeSelf);
        Assert.True(level.FinalDestinationPanel.activeSelf);

        // 3 s east reach the hospital at x 36; 1.5 s plus 5.5 s make the 7 s before the complete
        // screen.
        Fly("1 0", 3);
        Play.Do("wait 1.5");
        Assert.True(level.Soldier_Out.activeSelf && level.Camera_LastPoint.activeSelf);
        Assert.True(Play.Find<TriggerCheckForCars>().hospitalCheck);
        Assert.False(ui.levelComplete.activeSelf);
        Play.Do("wait 5.5"); // 7 s after the arrival
        Assert.True(ui.levelComplete.activeSelf);
    }

    [Fact]
    public void FlyingDrainsStaminaAndARockTakesFiveHealth()
    {
        UIManager ui = Begin(6);
        // 1.25 s east at 12 units a second gives x 15.
        Fly("1 0", 1.25f);
        Assert.Equal(15, Rig.x, 0);
        // North into a rock: after 2 s of flight stamina is at 0.85, and the hit takes health from
        // 100 to 95, a fill of 0.95.
        Play.Do("stick 0 1", "wait 0.75", "stick 0 0");
        Assert.Equal(0.85f, ui.staminaImage.fillAmount, 2);
        Assert.Equal(95f, ui.currentHealth);
        Assert.Equal(0.95f, ui.healthImage.fillAmount, 3);
    }

    [Fact]
    public void ShootingModeTakesTheGunThenControlsAndADragTurnsTheView()
    {
        Begin(8);
        PlayerController pc = Player;
        // The hand gun comes out within 0.9 s, before FPS mode; by 2.2 s FPS mode is on, its
        // controls show and the flying camera is off.
        Play.Do("call PlayerController.ChangePlayerMode", "wait 0.9");
        Assert.True(pc.HandGun.activeSelf && !pc.ShoulderGun.activeSelf && !pc.FPSmode);
        Play.Do("wait 1.3");
        Assert.True(pc.FPSmode && pc.ShootButton.activeSelf && pc.FpsControl.activeSelf && !pc.gamePlayCamera.activeSelf);

        Transform view = Play.Find<MouseLooking>().transform;
        Play.Do("call UIManager.PressDown true", "touch 20 300 Began", "wait 0.1", "touch 90 300 Moved", "wait 0.2");
        Assert.Equal(0f, view.localEulerAngles.y, 2); // the left edge is not the look pad
        // A drag from x 600 to 800 on the look pad turns the view by 5° to 90°.
        Play.Do("touch 90 300 Ended", "wait 0.1", "touch 600 300 Began", "wait 0.1", "touch 800 300 Moved", "wait 0.3");
        Assert.InRange(view.localEulerAngles.y, 5f, 90f);

        // A second ChangePlayerMode returns to flying at once, with the gun on the shoulder and
        // the flying camera back.
        Play.Do("call PlayerController.ChangePlayerMode");
        Assert.True(pc.FlyingMode && pc.FlyingButton.activeSelf && pc.ShoulderGun.activeSelf && pc.gamePlayCamera.activeSelf);
        Assert.False(pc.FpsControl.activeSelf || pc.ShootButton.activeSelf);
    }

    [Fact]
    public void HurdleCrashOffersContinueWhichGrantsNothingWithoutVideoAndBackIsGameOver()
    {
        UIManager ui = Begin(9);
        // South-west for 1.3 s hits a hurdle: crash image, crash sound, and the music source
        // loops.
        Fly("-1 -0.8", 1.3f);
        Assert.True(ui.crashedImg.activeSelf);
        Assert.Contains("[sound] car_crash", Play.Output.ToString());
        Assert.True(Play.Find<SoundController>().GetComponent<AudioSource>().loop);
        Play.Do("wait 4");
        Assert.True(ui.crashPopUp.activeSelf);

        // With no ad ready the pop-up shows Video Not Available and the crash stays; Back then
        // gives game over.
        Play.Do("call CrashPopUP.WatchVideoToContinue");
        Assert.Equal("Video Not Available", ui.crashPopUp.GetComponent<CrashPopUP>().msg.text);
        Assert.True(ui.crashedImg.activeSelf && ui.crashPopUp.activeSelf);
        Play.Do("call CrashPopUP.BackBtn");
        Assert.True(ui.gameOver.activeSelf);
        Assert.False(ui.crashPopUp.activeSelf);
    }

    [Fact]
    public void FlyingOutOfAHurdleTriggerStillMutesTheSoundThreeSecondsAfterTheCrash()
    {
        UIManager ui = Begin(9);
        Fly("1 0", 1.25f);
        // East, then south out through a hurdle trigger; 2.5 s after the flight the listener is
        // paused although the rig has left the trigger.
        Fly("0 -1", 1.5f);
        Assert.True(ui.crashedImg.activeSelf);
        Play.Do("wait 2.5");
        Assert.True(AudioListener.pause);
    }

    [Fact]
    public void FromLevelElevenTheFirstHospitalOpensTheSecondTaskAndOnlyTheSecondCompletes()
    {
        UIManager ui = Begin(11);
        Level level = CurrentLevel;
        Fly("0 1", 3);
        Play.Do("wait 12");
        // After the ring (3 s north) and the first hospital (3 s east) the second task opens, not
        // the complete screen; 10 s on the rig stands at (60, 0, 0).
        Fly("1 0", 3);
        Play.Do("wait 1");
        Assert.True(level.TaskList[1].activeSelf);
        Play.Do("wait 9");
        Assert.False(ui.levelComplete.activeSelf);
        Assert.Equal(new Vector3(60, 0, 0), Rig);
        Assert.True(Player.secondTaskCheck && Player.secondTaskDialogue.activeSelf);
        Assert.Same(level.TaskList[1].transform.GetChild(0).gameObject, Player.target);

        // The second ring and hospital repeat the first pair's moves 60 units east, and only this
        // arrival completes the level, 9.5 s later.
        Fly("0 1", 3);
        Play.Do("wait 1.1");
        Assert.True(level.Camera_IstPoint2.activeSelf && level.Soldier_IN2.activeSelf);
        Assert.Same(level.FinalDestinationPanel2.transform.GetChild(0).gameObject, Player.target);
        Play.Do("wait 11");
        Fly("1 0", 3);
        Play.Do("wait 1.5");
        Assert.True(level.Soldier_Out2.activeSelf);
        Play.Do("wait 8");
        Assert.True(ui.levelComplete.activeSelf);
    }

    [Fact]
    public void TimeOutFiresOnceSoAContinueWithAWatchedVideoStays()
    {
        UIManager ui = Begin(2);
        // An ad is made available and the time set to 0.5, so time runs out and the pop-up is up 5
        // s later.
        Heyzap.HZIncentivizedAd.SetAvailable(true);
        CurrentLevel.time = 0.5f;
        Play.Do("wait 5");
        Play.Do("call CrashPopUP.WatchVideoToContinue");
        // A completed ad clears the crash state; 6 s on it is still clear with the label at 0, so
        // the time-out does not fire again.
        Heyzap.HZIncentivizedAd.Finish("incentivized_result_complete");
        Assert.False(ui.crashPopUp.activeSelf || ui.crashedImg.activeSelf);
        Play.Do("wait 6");
        Assert.False(ui.crashPopUp.activeSelf || ui.crashedImg.activeSelf);
        Assert.Equal("Time Left:0", CurrentLevel.TimeText.text);
    }

    [Fact]
    public void StaminaEmptiesInAboutThirteenSecondsThenLandsWithTheHintRefusesTakeOffAndRefills()
    {
        UIManager ui = Begin(5);
        // Flying with the stick at rest: no hint by 12.5 s; polling in 0.03 s steps for up to
        // about a second finds when stamina runs out.
        Play.Do("call UIManager.StartFlying true", "wait 12.5");
        Assert.False(ui.hintPanelObj.activeSelf);
        float flown = 0;
        while (!ui.hintPanelObj.activeSelf && flown < 1) { Play.Do("wait 0.03"); flown += 1 / 30f; }
        Assert.True(ui.hintPanelObj.activeSelf);
        Assert.True(ui.staminaImage.fillAmount < 0.05f);
        Play.Do("call UIManager.StartFlying true"); // refused: nothing left to fly on
        float empty = ui.staminaImage.fillAmount;
        // Landed, stamina refills by 0.05 in 2 s; the hint is gone after 4.1 s.
        Play.Do("wait 2");
        Assert.Equal(empty + 0.05f, ui.staminaImage.fillAmount, 3);
        Play.Do("wait 2.1");
        Assert.False(ui.hintPanelObj.activeSelf);
    }

    [Fact]
    public void TwentyRockHitsEmptyHealthAndEndTheRunAsACrash()
    {
        UIManager ui = Begin(7);
        // East and north to the rocks, then nine 3 s passes south and north; twenty hits of 5 take
        // health from 100 to 0.
        Play.Do("stick 1 0", "wait 3.75", "stick 0 1", "wait 4");
        for (int pass = 0; pass < 9; pass++)
            Play.Do(pass % 2 == 0 ? "stick 0 -1" : "stick 0 1", "wait 3");
        Play.Do("stick 0 0");
        Assert.Equal(0f, ui.currentHealth);
        Assert.True(ui.crashedImg.activeSelf);
        // The crash disables and hides the stick; 4 s later Back on the pop-up gives game over.
        Assert.False(Scenes.Stick.enable || Scenes.Stick.gameObject.activeSelf);
        Play.Do("wait 4", "call CrashPopUP.BackBtn");
        Assert.True(ui.gameOver.activeSelf);
    }
}
