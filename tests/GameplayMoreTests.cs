/*
 * Drives the game through Play.Do command strings (call a method, wait, hold the stick, press a
 * key or touch, load a scene) and checks the result through found objects, PlayerPrefs and lines
 * counted in Play.Output. The helpers give the tests a common start: ToLevel reaches GamePlay for
 * a chosen level of mission mode 1 with a set number of levels open, and Start also closes the
 * briefing. The rule tests at the end preset PlayerPrefs or static fields and then call
 * UIManager.LevelComplete directly, so the bonus, unlock, energy, star and lucky-level rules are
 * checked without flying the level.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The gameplay jobs of pause, game over and level complete, lucky bonus, pickups, traffic, effects and mini-map.</summary>
public class GameplayMoreTests
{
    /// <summary>The menu's way into a level of the first mission mode: a returning player picks it and plays.</summary>
    static void ToLevel(int level, int unlocked = 1)
    {
        Play.ToMainMenu();
        // A PlayerFirstTime of 0 marks a returning player, so PlayBtnClicked goes to GamePlay; the
        // intro test, which leaves it unset, gets the Animation scene instead.
        PlayerPrefs.SetInt("PlayerFirstTime", 0);
        // MissionMode_1 holds how many levels of mode 1 are open; the unlock checks read it back
        // through LevelSelection.GetTotalUnlockLevels.
        PlayerPrefs.SetInt("MissionMode_1", unlocked);
        Play.Do("call UIController.PressedMissionMode 1", "call LevelSelection.LevelsClick " + level,
                "call LevelSelection.PlayBtnClicked", "scene GamePlay");
    }

    /// <summary>The briefing closed: the HUD, the joystick and the timer run.</summary>
    static void Start(int level, int unlocked = 1)
    {
        ToLevel(level, unlocked);
        // The 1.1 s after Exit let the HUD, joystick and timer come up, the same wait the briefing
        // test uses.
        Play.Do("call Message_Popup.Exit", "wait 1.1");
    }

    static GameObject Go(string name) => GameObject.Find(name);
    /// <summary>
    /// Reads a bonus figure by the name of its Text under the LevelCompleteUI, for example
    /// Label("RingBonus"); First throws if no child has that name.
    /// </summary>
    static string Label(string name) => Play.Find<LevelCompleteUI>().GetComponentsInChildren<Text>().First(t => t.name == name).text;
    /// <summary>
    /// Counts literal occurrences in everything logged so far; Regex.Escape stops brackets, as in
    /// "[music] game_over", from being read as a character class.
    /// </summary>
    static int Count(string text) => Regex.Matches(Play.Output.ToString(), Regex.Escape(text)).Count;

    /// <summary>West of the start, then north through the star, both green rings and the circle.</summary>
    static void FlyThroughPickups() =>
        Play.Do("call UIManager.StartFlying true", "stick -1 0", "wait 1.25", "stick 0 1", "wait 2.5", "stick 0 0");

    [Fact]
    public void PauseStopsTimeAndSound_ResumeRestores_ReplayReloads_HomeLoadsMenu()
    {
        Start(1);
        Text timer = Go("TimeText").GetComponent<Text>();
        Play.Do("call UIManager.GamePause", "wait 1");
        // Taken after pausing; two more seconds must leave it unchanged, since the paused timer
        // does not tick.
        string paused = timer.text;
        Play.Do("wait 2");
        Assert.Equal(paused, timer.text);
        // Pausing sets the time scale and listener volume to zero and pauses the listener; the
        // tuple checks all three in one assert.
        Assert.Equal((0f, 0f, true), (Time.timeScale, AudioListener.volume, AudioListener.pause));
        // GameObject.Find returns only active objects, so null here means the joystick is hidden
        // while paused.
        Assert.Null(Go("Joystick"));

        Play.Do("call BaseUI.Resume", "wait 2");
        Assert.Equal((1f, 1f, false), (Time.timeScale, AudioListener.volume, AudioListener.pause));
        // After Resume the timer moves again and the joystick is back.
        Assert.NotEqual(paused, timer.text);
        Assert.NotNull(Go("Joystick"));

        // Replay reloads the scene: a new UIManager is found, the level time is back at 120, the
        // briefing's StartCameraUI shows again and the time scale is 1 although the game was
        // paused.
        UIManager before = Play.Find<UIManager>();
        Play.Do("call UIManager.GamePause", "wait 0.1", "call BaseUI.Replay", "wait 0.1");
        Assert.NotSame(before, Play.Find<UIManager>());
        Assert.Equal(120f, Play.Find<Level>().time);
        Assert.NotNull(Go("StartCameraUI"));
        Assert.Equal(1f, Time.timeScale);

        // Home from the pause menu loads MainMenu and undoes all three pause settings.
        Play.Do("call UIManager.GamePause", "wait 0.1", "call BaseUI.Home", "wait 0.1");
        Assert.Equal("MainMenu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Equal((1f, 1f, false), (Time.timeScale, AudioListener.volume, AudioListener.pause));
    }

    [Fact]
    public void LevelCompleteShowsBonusAddsScoreSavesStarsUnlocksNextAndGivesEnergy()
    {
        Start(1);
        // The level opens with 9 energy; completing it raises this to 10 below.
        Assert.Equal(9f, PlayerPrefs.GetFloat("Energy"));
        FlyThroughPickups();
        // On to the ring, the pick-up cut-scene, then east to the hospital; the screen shows 7 s after arrival.
        Play.Do("stick 1 0", "wait 1.25", "stick 0 1", "wait 0.5", "stick 0 0", "wait 14",
                "call UIManager.StartFlying true", "stick 1 0", "wait 3", "stick 0 0", "wait 8");

        // Worked total: level bonus 100, star bonus 50 and ring bonus 10 (5 for each of the two
        // rings) give 160.
        Assert.Equal(new[] { "100", "50", "10", "160" }, new[] { "LevelBonus", "StarBonus", "RingBonus", "TotalBonus" }.Select(Label));
        // With no score saved before, the total score is just this level's 160.
        Assert.Equal(160, Constants.GetTotalScore());
        // The collected star and a completion without a death each add to the level's stars,
        // giving the full 3.
        Assert.Equal(3, LevelSelection.GetTotalStarsInEachLevel(1));
        // Completing level 1, the highest one open, opens level 2.
        Assert.Equal(2, LevelSelection.GetTotalUnlockLevels());
        Assert.Equal(10f, PlayerPrefs.GetFloat("Energy"));

        // NextPressed returns to the menu: its TotalScore label shows the saved 160, the menu
        // music loops and the second level's button can be clicked.
        Play.Do("call LevelCompleteUI.NextPressed", "wait 0.2");
        Assert.Equal("160", Go("TotalScore").GetComponent<Text>().text);
        Assert.True(Play.Find<SoundController>().GetComponent<AudioSource>().loop);
        Assert.True(Play.Find<LevelSelection>().levelList[1].GetComponent<Button>().interactable);
    }

    [Fact]
    public void LuckyLevelUnlocksTheBonus_TheRewardPaysItsGold_AndTheNextLuckyLevelIsShown()
    {
        // Level 2 is the first lucky level; it is reached with two levels open and completed by a
        // direct call, without flying.
        ToLevel(2, unlocked: 2);
        Play.Do("call UIManager.LevelComplete", "wait 0.1");
        GameStatePanel panel = Play.Find<GameStatePanel>();
        // On its own lucky level the bonus button is clickable, the pointing hand shows and the
        // locker image is hidden.
        Assert.Equal("on Level: 2", panel.ref_BonusText.text);
        Assert.True(panel.ref_Bonus_btn.interactable);
        Assert.True(panel.ref_HandPointing.activeSelf);
        Assert.False(panel.ref_Locker.enabled);

        // Clicking the bonus opens the congratulations panel but pays nothing yet; the gold
        // arrives with showRewardPOP, one of 100, 150 or 200, and the message names the amount
        // paid.
        Play.Do("call GameStatePanel.bonusClick");
        Assert.True(panel.ref_congratsPanel.activeSelf);
        Assert.Equal(0, Constants.GetTotalCash());
        Play.Do("call GameStatePanel.showRewardPOP");
        int gold = Constants.GetTotalCash();
        Assert.Contains(gold, new[] { 100, 150, 200 });
        Assert.Equal("You have been awarded with " + gold + " Gold", panel.ref_bonusMsg.text);

        // Closing the panel stores lucky bonus 0 as claimed in luckyLevelStatus0, points the text
        // at the next lucky level, 5, and locks the bonus again.
        Play.Do("call GameStatePanel.disableCongratsPanel");
        Assert.Equal("On Level: 5", panel.ref_BonusText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("luckyLevelStatus0"));
        Assert.False(panel.ref_Bonus_btn.interactable || panel.ref_congratsPanel.activeSelf || panel.ref_HandPointing.activeSelf);
        Assert.True(panel.ref_Locker.enabled);
    }

    [Fact]
    public void PickupsGiveStarEffectAndCount_RingsCountOnce_CircleFadesAndShowsSoldiers()
    {
        Start(1);
        // The star's position is taken before the flight, because the Star object is gone
        // afterwards and the particle effect must appear where it stood.
        Vector3 starAt = Go("StarTrigger").transform.position;
        FlyThroughPickups();
        Assert.Equal(starAt, Go("StarParticles(Clone)").transform.position);
        Assert.Null(Go("Star"));
        // The star pick-up takes LevelStar to 2, each of the two rings adds one crossing, and the
        // Circle is gone once flown through.
        Assert.Equal((2, true, 2), (UIController.LevelStar, UIManager.isStarCollect, UIManager.RingCrossingCounter));
        Assert.Null(Go("Circle"));

        // 1.5 s later both soldiers are shown and the screen fader is fully opaque.
        Play.Do("wait 1.5");
        Assert.NotNull(Go("ArmyMan1"));
        Assert.NotNull(Go("ArmyMan2"));
        Assert.True(ScreenFaderSB.SF_Instance.FaderImage.color.a >= 1f);

        // Back south over where the rings were: they are gone and count no more.
        Play.Do("call UIManager.StartFlying true", "stick 0 -1", "wait 1.5", "stick 0 0");
        // Still 2: rings already crossed are gone and cannot be counted again, and the star has
        // logged its collision only once.
        Assert.Equal(2, UIManager.RingCrossingCounter);
        Assert.Equal(1, Count("star collide"));
    }

    [Fact]
    public void TrafficCarStopsForThePlayerWithItsHornAndDrivesOn2sAfter_ColoursAndWheels()
    {
        Start(1);
        GameObject car = Go("TrafficCar");
        // The car's body material is one of its colour list, and every wheel tween is running
        // while it drives.
        CarColorChange paint = car.GetComponent<CarColorChange>();
        Assert.Contains(paint.bodyMesh.material, paint.CarColorList);
        Assert.True(paint.tweenRotaionList.All(w => w.enabled));

        // South to the road, west along it, and wait there for the car.
        Play.Do("call UIManager.StartFlying true", "stick 0 -1", "wait 2", "stick -1 0", "wait 4", "stick 0 0", "wait 3");
        // Waiting on the road in front of the car logs one entry into its collider and plays a
        // numbered horn sound.
        Assert.Equal(1, Count(" Traffic enter Collider with  Player"));
        Assert.Matches(@"\[sound\] traffic_horn_\d", Play.Output.ToString());
        // The car's x is unchanged a second later: it is waiting for the player.
        float stopped = car.transform.position.x;
        Play.Do("wait 1");
        Assert.Equal(stopped, car.transform.position.x);

        // Out and back in within 2 s, landing there: the car stays stopped while the player is there.
        Play.Do("stick 0 1", "wait 0.5", "stick 0 -1", "wait 0.5", "stick 0 0", "call UIManager.StartFlying false", "wait 2.5");
        // Leaving and coming back within 2 s, then landing, keeps the car stopped 2.5 s later,
        // because the player is inside its collider again.
        Assert.Equal(stopped, car.transform.position.x);

        // After the final exit, the second logged in all, the car still stands 1.4 s after the
        // stick is released and moves by 1.9 s, in line with driving on 2 s after the exit; by
        // then no wheel tween is enabled.
        Play.Do("call UIManager.StartFlying true", "stick 0 1", "wait 0.5", "stick 0 0", "wait 1.4");
        Assert.Equal(2, Count(" Traffic exit collision with Player"));
        Assert.Equal(stopped, car.transform.position.x);
        Play.Do("wait 0.5");
        Assert.True(car.transform.position.x > stopped);
        Assert.True(paint.tweenRotaionList.All(w => !w.enabled));
    }

    [Fact]
    public void EffectsRagdollGoesLimpOnSpace_PushedOneFliesAndGoes_ShellSoundsAndHits_ScoreTextFades()
    {
        ToLevel(1);
        PlayerPrefs.SetString("Sounds", "True");
        // These effects run in the level while the briefing is still open, as ToLevel does not
        // close it.
        GameObject ragdoll = Go("Ragdoll"), pushed = Go("PushedRagdoll"), score = Go("ScoreText");
        // The ragdoll starts kinematic under its animation; the pushed one starts free with
        // velocity (0, 6, 6), up and forward at once.
        Assert.True(ragdoll.GetComponentsInChildren<Rigidbody>().All(r => r.isKinematic));
        Assert.True(pushed.GetComponentsInChildren<Rigidbody>().All(r => !r.isKinematic && r.velocity == new Vector3(0, 6, 6)));

        // Space makes every body of the ragdoll non-kinematic and turns off its Animator, so
        // physics takes over.
        Play.Do("key Space", "wait 0.1");
        Assert.True(ragdoll.GetComponentsInChildren<Rigidbody>().All(r => !r.isKinematic));
        Assert.False(ragdoll.GetComponent<Animator>().enabled);

        // At 1 s a numbered shell-drop sound has played and a hit spark exists; the score text has
        // risen above 2.9 with its alpha about half-way faded.
        Play.Do("wait 0.9");
        Assert.Matches(@"\[sound\] shell_drop_\d", Play.Output.ToString());
        Assert.NotNull(Go("HitSpark(Clone)"));
        Assert.True(score.transform.position.y > 2.9f);
        Assert.InRange(score.GetComponent<TextMesh>().color.a, 0.4f, 0.6f);

        Play.Do("wait 1.1");
        // score == null goes through UnityEngine.Object's equality, under which a destroyed object
        // counts as null; the text is gone by 2.1 s.
        Assert.True(score == null);
        // By 4.2 s the spark is gone but the pushed ragdoll remains; it is removed between 4.2 s
        // and 7.1 s.
        Play.Do("wait 2.1");
        Assert.Null(Go("HitSpark(Clone)"));
        Assert.NotNull(Go("PushedRagdoll"));
        Play.Do("wait 2.9");
        Assert.Null(Go("PushedRagdoll"));
    }

    [Fact]
    public void MiniMapRadiusIsTheSmallerHalfOfItsRect_ArrowTakesTheWorldRotation()
    {
        ToLevel(1);
        // getMapRadius logs its result; 75 is half of the smaller side of the map's rect.
        Play.Do("call InnerMap.getMapRadius");
        Assert.Contains("= 75", Play.Output.ToString());
        // With the map turned 10° about z, rotating the arrow to 30 twice leaves it at 30 in world
        // space, not 60, compared to 3 decimal places.
        Go("MiniMap").transform.rotation = Quaternion.Euler(0, 0, 10);
        Play.Do("call MapArrow.rotate 0 0 30", "call MapArrow.rotate 0 0 30");
        Assert.Equal(30f, Go("MapArrow").transform.eulerAngles.z, 3);
    }

    // ---- the rules these jobs rest on

    [Fact]
    public void BonusWithoutStarCountsOnlyLevelAndRings_AndAddsToTheSavedScore()
    {
        ToLevel(1);
        // A saved score of 40 and three rings without the star: 100 + 0 + 3 × 5 = 115 for this
        // level, and 40 + 115 = 155 saved.
        PlayerPrefs.SetInt("TotalScore", 40);
        UIManager.RingCrossingCounter = 3;
        Play.Do("call UIManager.LevelComplete", "wait 0.1");
        Assert.Equal(new[] { "100", "0", "15", "115" }, new[] { "LevelBonus", "StarBonus", "RingBonus", "TotalBonus" }.Select(Label));
        Assert.Equal(155, Constants.GetTotalScore());
    }

    [Theory]
    [InlineData(1, 3, 10f, 3, 10f)]  // an earlier level replayed unlocks nothing; full energy stays at the cap
    [InlineData(3, 3, 4f, 4, 5f)]    // the highest unlocked level opens the next
    [InlineData(20, 20, 0f, 20, 1f)] // the last level opens nothing more
    public void LevelCompleteUnlocksOnlyFromTheHighestLevelAndTopsEnergyUpToTen(int level, int unlocked, float energy, int unlockedAfter, float energyAfter)
    {
        ToLevel(level, unlocked);
        // Energy is preset after reaching the level, so LevelComplete sees it: one is added up to
        // a cap of 10 (4 → 5, 0 → 1, 10 stays 10).
        PlayerPrefs.SetFloat("Energy", energy);
        Play.Do("call UIManager.LevelComplete", "wait 0.1");
        Assert.Equal(unlockedAfter, LevelSelection.GetTotalUnlockLevels());
        Assert.Equal(energyAfter, PlayerPrefs.GetFloat("Energy"));
    }

    [Fact]
    public void GameOverRunsOnce_ADeathIsRememberedOnReplay_SoNoCompletionStarAndTheBestStarsStay()
    {
        Start(1);
        // A stored best of 1 star for level 1, so the checks can see a replay neither raise nor
        // add to it.
        PlayerPrefs.SetInt("MissionModeStars_1_1", 1);
        // Into the wall south-west of the start; the continue pop-up comes 4 s later and is declined.
        Play.Do("call UIManager.StartFlying true", "stick -1 0", "wait 1.25", "stick 0 -1", "wait 1", "stick 0 0", "wait 4.2",
                "call CrashPopUP.BackBtn", "call UIManager.GameOver");
        // The explicit GameOver after BackBtn has already ended the run does not run it again: the
        // game-over music is logged once. Time stops and the camera has switched view once, from 0
        // to 1.
        Assert.NotNull(Go("GameOverPanel"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1, Count("[music] game_over"));
        Assert.Equal(1, Play.Find<VehicleCamera>().view);

        // Replay keeps the death: completing gives LevelStar 1 and the stored stars stay 1.
        Play.Do("call GameOverUI.Replay", "wait 0.1", "call UIManager.LevelComplete", "wait 0.1");
        Assert.True(UIManager.isPlayerDieOnce);
        Assert.Equal(1, UIController.LevelStar);
        Assert.Equal(1, LevelSelection.GetTotalStarsInEachLevel(1));

        // The menu forgets the death: the next play earns the completion star again, and the best
        // result is kept, not added to the stored one; each play counts its own stars.
        for (int play = 0; play < 2; play++)
        {
            // Twice from the menu: the death flag is cleared, each completion gives 2 stars, and
            // the stored count stays 2 instead of summing to 4.
            Play.Do("call LevelCompleteUI.NextPressed", "wait 0.1", "call LevelSelection.LevelsClick 1", "scene GamePlay",
                    "call UIManager.LevelComplete", "wait 0.1");
            Assert.False(UIManager.isPlayerDieOnce);
            Assert.Equal(2, UIController.LevelStar);
            Assert.Equal(2, LevelSelection.GetTotalStarsInEachLevel(1));
        }
    }

    [Fact]
    public void LuckyBonusStaysLockedOffItsLevel_OnTheMenu_AndOnceClaimed()
    {
        ToLevel(1);
        // Level 1's completion names the next lucky level, 2, but keeps the button locked off that
        // level.
        Play.Do("call UIManager.LevelComplete", "wait 0.1");
        GameStatePanel panel = Play.Find<GameStatePanel>();
        Assert.Equal("on Level: 2", panel.ref_BonusText.text);
        Assert.False(panel.ref_Bonus_btn.interactable);

        // With level 2 selected, the panel on the menu still shows it locked.
        UIController.SelectedLevel = 2;
        Play.Do("call LevelCompleteUI.NextPressed", "wait 0.1");
        panel = Play.Find<GameStatePanel>();
        Assert.Equal("on Level: 2", panel.ref_BonusText.text);
        Assert.False(panel.ref_Bonus_btn.interactable);

        // Once bonus 0 is claimed, completing level 2 names level 5, still locked.
        PlayerPrefs.SetInt("luckyLevelStatus0", 1);
        Play.Do("scene GamePlay", "call UIManager.LevelComplete", "wait 0.1");
        panel = Play.Find<GameStatePanel>();
        Assert.Equal("on Level: 5", panel.ref_BonusText.text);
        Assert.False(panel.ref_Bonus_btn.interactable);
    }
}
