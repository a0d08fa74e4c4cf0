/*
 * Drives the game from a fresh splash run through Play, sending shell commands ("call Type.Method
 * args", "wait seconds", "scene Name"), then checks the active scene, saved PlayerPrefs, UI
 * objects and the captured console log. The helper properties below look state up again on every
 * use, so after a "scene" reload they see the new scene's objects. Each fact starts its own run
 * with Play.Start, Play.ToMainMenu or MenuWith. Values saved within a run and static fields such
 * as SelectedMissionMode carry across scene loads until the next run starts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu jobs (splash, menu, level selection, loading, shop, energy, options, store, pop-ups, carousel, silent play) and the rules they rest on.</summary>
public class MenuTests
{
    /// <summary>
    /// The whole console text of the current run. Tests that must ignore earlier output remember
    /// its length first and look only at the part after it.
    /// </summary>
    static string Log => Play.Output.ToString();
    static string Scene => SceneManager.GetActiveScene().name;
    /// <summary>
    /// PlayerPrefs.GetFloat gives 0 for a key that was never saved, so this reads 0 until something
    /// writes "Energy".
    /// </summary>
    static float Energy => PlayerPrefs.GetFloat("Energy");
    /// <summary>
    /// Looked up again on each access. The level-selection test copies it into a local so that it
    /// keeps holding the same instance.
    /// </summary>
    static LevelSelection Levels => Play.Find<LevelSelection>();
    /// <summary>
    /// The level number is 1-based: Level(1) is levelList[0], and a number outside 1 to the list's
    /// count throws.
    /// </summary>
    static Button Level(int n) => Levels.levelList[n - 1].GetComponent<Button>();
    /// <summary>
    /// Counts the active star objects of one level, e.g. 3 for a level saved with three stars and 0
    /// for one with none.
    /// </summary>
    static int Stars(int n) => Levels.levelwiseStars[n - 1].totalStar.Count(s => s.activeSelf);

    /// <summary>A new run with these saved ints, tapped through the splash to the main menu.</summary>
    static void MenuWith(params (string key, int value)[] prefs)
    {
        // Saved values are written after the splash scene starts but before the tap, so the main
        // menu reads them when it loads.
        Play.Start();
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        // The 0.2 second wait lets the scene load finish and its objects start before the caller
        // checks anything.
        Play.Do("call SplashUI.SceneChange", "wait 0.2");
    }

    [Fact]
    public void SplashTapsLoadTheMenuOnceWithMusicAndOneKeptSoundController()
    {
        Play.Start();
        // Kept from the splash scene so that the later check can show the same instance still
        // exists after the splash is loaded again.
        SoundController kept = Play.Find<SoundController>();
        AudioSource music = kept.GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        // Tapped twice on purpose. The log check further down expects exactly one main-menu screen
        // line, so the second tap must not start another load.
        Play.Do("call SplashUI.SceneChange", "call SplashUI.SceneChange");
        Assert.Equal("Loading...", Play.Find<SplashUI>().Loading_txt.text);
        Play.Do("wait 0.2");
        Assert.Equal("MainMenu", Scene);
        Assert.Single(Log.Split('\n'), l => l.Trim() == "Screen : MainMenu Screen");
        Assert.Equal("menu_music", music.clip.name);
        // Loading the splash again creates another SoundController. Single and Same together show
        // that only the first one is left afterwards.
        Play.Do("scene Splash");
        Assert.Same(kept, Object.FindObjectsOfType<SoundController>().Single());
    }

    [Fact]
    public void MenuShowsSavedTotalsAndAMissionModeIsKeptAndRefreshesLevels()
    {
        // MissionMode_2 at 3 unlocks mode 2 up to level 3, which the interactable checks below
        // show for levels 3 and 4.
        MenuWith(("TotalCash", 7250), ("TotalScore", 340), ("MissionMode_2", 3));
        UIController ui = Play.Find<UIController>();
        Assert.Equal(("7250", "340"), (ui.totalCash.text, ui.totalScore.text));
        // Before mode 2 is chosen, the levels shown come from the mode that is already selected,
        // which has no saved unlock, so level 2 is locked.
        Assert.False(Level(2).interactable);
        Play.Do("call UIController.PressedMissionMode 2", "wait 1.1");
        // After the 1.1 second slide, the first mode panel sits 1280 units to the left and the
        // second panel is at the origin.
        Assert.Equal(new Vector3(-1280, 0, 0), ui.missionModeAnim[0].transform.localPosition);
        Assert.Equal(Vector3.zero, ui.missionModeAnim[1].transform.localPosition);
        Assert.Equal((true, false), (Level(3).interactable, Level(4).interactable));
        // The reload keeps SelectedMissionMode because it is static and only Play.Start resets it,
        // so level 3 of mode 2 is still unlocked.
        Play.Do("scene MainMenu");
        Assert.Equal(2, UIController.SelectedMissionMode);
        Assert.True(Level(3).interactable);
    }

    [Fact]
    public void LevelSelectionShowsUnlocksStarsObjectivesAndPlaySpendsOneEnergy()
    {
        // Star keys are MissionModeStars_<mode>_<level>. Mode 1 is unlocked up to level 2, level 1
        // has 3 stars and level 2 has 1.
        MenuWith(("MissionMode_1", 2), ("MissionModeStars_1_1", 3), ("MissionModeStars_1_2", 1));
        Play.Do("call UIController.PressedMissionMode 1");
        Assert.Equal(new[] { 3, 1, 0 }, new[] { 1, 2, 3 }.Select(Stars));
        // Level 11 is checked as well as 3, so a level far past the unlock count is also locked,
        // not only the next one.
        Assert.Equal(new[] { true, true, false, false }, new[] { 1, 2, 3, 11 }.Select(n => Level(n).interactable));
        Assert.Equal("level_locked", Level(3).GetComponent<Image>().sprite.name);
        LevelSelection levels = Levels;
        Play.Do("call LevelSelection.LevelsClick 2");
        Assert.All(levels.totalObjectivesList, o => Assert.True(o.activeSelf));
        Play.Do("call LevelSelection.PlayBtnClicked");
        // A new player starts with 10 energy, so pressing play takes one and leaves 9 while the
        // loading panel opens.
        Assert.Equal((9f, true), (Energy, levels.loadingPanel.activeSelf));
        Play.Do("call LevelSelection.BackBtnClicked", "wait 0.2");
        Assert.All(levels.totalObjectivesList, o => Assert.False(o.activeSelf));
        Assert.False(levels.playBtn.GetComponent<Button>().interactable);
    }

    [Fact]
    public void LoadingNamesTheLevelFillsAndContinuesToAnimationThenGamePlay()
    {
        MenuWith(("MissionMode_1", 3));
        // The 3.5 second wait lets the progress bar reach a fill of 1, at which point the continue
        // button replaces the bar.
        Play.Do("call UIController.PressedMissionMode 1", "call LevelSelection.LevelsClick 3", "call LevelSelection.PlayBtnClicked", "wait 3.5");
        Loading loading = Play.Find<Loading>();
        Assert.Equal(("level # 3", 1f), (loading.levelNo.text, loading.ProgressBarSlider.fillAmount));
        Assert.Equal((true, false), (loading.continueBtn.activeSelf, loading.ProgressBarPanel.activeSelf));
        Play.Do("call Loading.ContinueBtnClicked", "wait 0.2");
        Assert.Equal("Animation", Scene);
        // In the same run the level is started a second time, and this time continuing leads to
        // GamePlay instead of Animation.
        Play.Do("scene MainMenu", "call LevelSelection.PlayBtnClicked", "wait 3.5", "call Loading.ContinueBtnClicked", "wait 0.2");
        Assert.Equal("GamePlay", Scene);
    }

    [Fact]
    public void ShopWrapsBuysWithGoldWarnsWithoutSavesTheChoiceAndContinues()
    {
        MenuWith(("TotalCash", 9000));
        VehicleSelection shop = Play.Find<VehicleSelection>();
        PurchasingPopUp pop = shop.purchasingPopUp.GetComponent<PurchasingPopUp>();
        // One Left from the first vehicle wraps to the last index, 4. The Right that follows moves
        // back before vehicle 2 is shown.
        Play.Do("call VehicleSelection.ArrowBtnClicked Left");
        Assert.Equal(4, shop.Counter);
        Play.Do("call VehicleSelection.ArrowBtnClicked Right", "call VehicleSelection.DirectVehicleShow 2");
        Assert.True(shop.vehicleList[2].activeSelf && shop.vehicle_CenterLock.activeSelf && shop.buyBtn.activeSelf);
        Assert.Equal("7000", shop.vehicleBuy_txt.text);
        Play.Do("call VehicleSelection.vehicleBuyBtnClicked");
        Assert.Equal("Confirmation", pop.title.text);
        // The confirmation is accepted for the vehicle, then colour 1 is bought and its
        // confirmation accepted too.
        Play.Do("call PurchasingPopUp.YesBtnClicked", "call VehicleSelection.ColorBuyBtnClicked 1", "call PurchasingPopUp.YesBtnClicked");
        // Worked sum: 9000 cash less 7000 for vehicle 2 leaves 2000, and the 500 left shows that
        // colour 1 cost 1500.
        Assert.Equal((1, 1, 500), (PlayerPrefs.GetInt("Vehicle_2"), PlayerPrefs.GetInt("Color_1"), Constants.GetTotalCash()));
        Assert.Equal((false, true), (shop.vehicle_CenterLock.activeSelf, shop.ColorList[1].GetComponent<Button>().interactable));
        // With 500 left, colour 0 cannot be bought, so the pop-up shows a warning with a store
        // button and no yes button.
        Play.Do("call VehicleSelection.ColorBuyBtnClicked 0");
        Assert.Equal(("Warning", true, false), (pop.title.text, pop.storeBtn.activeSelf, pop.yesBtn.activeSelf));
        Play.Do("call PurchasingPopUp.BackBtnClicked", "call VehicleSelection.ColorClicked 1", "call VehicleSelection.ContinueBtnClicked");
        Assert.Equal((2, 1), (PlayerPrefs.GetInt("SelectedVehicle"), PlayerPrefs.GetInt("SelectedVehicleColor")));
        Assert.Equal("hero_2_colour_1", shop.vehicleBodyList[2].GetComponent<MeshRenderer>().material.name);
        Play.Do("call Stickers.StickersTexturesChange 2");
        Assert.All(Play.Find<Stickers>().stickersList, r => Assert.Equal("sticker_2", r.material.name));
        // Continuing out of the shop spends one energy (10 to 9) and opens the loading panel.
        Assert.Equal((9f, true), (Energy, shop.loadingPanel.activeSelf));
    }

    [Fact]
    public void NewPlayerHasEnergyAndWithoutItNoVideoAndBillingRefusesUnlimitedEnergy()
    {
        Play.ToMainMenu();
        Assert.Equal(10f, Energy);
        // Set to zero after the menu has loaded, so only the later presses see the empty energy.
        PlayerPrefs.SetFloat("Energy", 0);
        VehicleSelection shop = Play.Find<VehicleSelection>();
        Play.Do("call VehicleSelection.ContinueBtnClicked");
        Assert.Equal((true, false), (shop.MsgPopUp.activeSelf, shop.carsPanel.activeSelf));
        // No video is available and the billing client refuses by default, so energy stays 0 and
        // UnlimitedEnergy is never saved.
        Play.Do("call VehicleSelection.WatchVideoGetEnergy", "call VehicleSelection.UnlimitedEnergyClicked");
        Assert.Equal("Video Not Available Check Your Internet Connection!", shop.EnergyMsg.text);
        Assert.Equal((0f, 0, false), (Energy, PlayerPrefs.GetInt("UnlimitedEnergy"), shop.loadingPanel.activeSelf));
        Assert.Contains("UnlimitedEnergy purchase failed", Log);
    }

    [Fact]
    public void OptionsFollowSavedFlagsStopAndRestartMusicAndSaveTheControlMode()
    {
        Play.ToMainMenu();
        OptionsUIController opt = Play.Find<OptionsUIController>();
        AudioSource music = Play.Find<SoundController>().GetComponent<AudioSource>();
        Assert.Equal(("btn_on", "btn_on", "checkbox_on"), (opt.music_Img.sprite.name, opt.sound_Img.sprite.name, opt.tilt_Img.sprite.name));
        // Music and sound are turned off and the control mode is set to "buttons". The music
        // AudioSource stops at once.
        Play.Do("call OptionsUIController.MusicClicked", "call OptionsUIController.SoundClicked", "call OptionsUIController.CheckBoxClicked buttons");
        Assert.Equal((false, "btn_off", "buttons"), (music.isPlaying, opt.music_Img.sprite.name, Constants.GetVehicleControl()));
        Play.Do("call OptionsUIController.MusicClicked");
        Assert.True(music.isPlaying);
        // After the reload the images are read from the saved flags: music back on, sound off, and
        // the button checkbox chosen instead of tilt.
        Play.Do("scene MainMenu");
        opt = Play.Find<OptionsUIController>();
        Assert.Equal(("btn_on", "btn_off", "checkbox_off", "checkbox_on"),
            (opt.music_Img.sprite.name, opt.sound_Img.sprite.name, opt.tilt_Img.sprite.name, opt.button_Img.sprite.name));
        // ControlSelection in GamePlay saves "tilt", and the VehicleSettings object no longer
        // exists afterwards.
        Play.Do("call UIController.PressedMissionMode 1", "call LevelSelection.LevelsClick 1", "scene GamePlay", "wait 0.2", "call VehicleSettings.ControlSelection tilt");
        Assert.Equal("tilt", Constants.GetVehicleControl());
        Assert.Null(Play.Find<VehicleSettings>());
    }

    [Fact]
    public void StoreFromTheShopShowsFallbackPricesRefusesPacksAndBackDestroysOrHides()
    {
        Play.ToMainMenu();
        // With no cash, the buy on vehicle 4 gives the warning pop-up, and its store button opens
        // the store, which slides in over 1.1 seconds.
        Play.Do("call VehicleSelection.DirectVehicleShow 4", "call VehicleSelection.vehicleBuyBtnClicked",
            "call PurchasingPopUp.StoreBtnClicked", "wait 1.1");
        Store store = Play.Find<Store>();
        // With no product details from billing, every gold pack shows its fixed fallback price.
        Assert.Equal(new[] { "3.99$", "5.99$", "7.99$" }, store.goldPrices.Select(t => t.text));
        Assert.Equal(Vector3.zero, store.transform.localPosition);
        Play.Do("call Store.CurrencyPack gold_pack_3");
        Assert.Equal(0, Constants.GetTotalCash());
        Assert.Contains("gold_pack_3 purchase failed", Log);
        Play.Do("call Store.BackBtnClicked", "wait 0.1");
        // Unity's overloaded == is true for a destroyed object, so this shows that Back from the
        // menu destroys the store.
        Assert.True(store == null);
        // In GamePlay the store is opened from the pause screen, and Back only hides it: the
        // object is still there but inactive.
        Play.Do("scene GamePlay", "call UIManager.GamePause", "call BaseUI.StoreBtnClicked", "wait 0.1", "call Store.BackBtnClicked", "wait 0.1");
        GameObject gameStore = Play.Find<UIManager>().storeUI;
        Assert.True(gameStore != null && !gameStore.activeSelf);
    }

    [Fact]
    public void OneFreeCashPopUpMoreGamesFeedRateExitAndQuit()
    {
        Play.ToMainMenu();
        // A second tap while a pop-up is open does not add another, so exactly one PopUp exists.
        Play.Do("call UIController.FreeCashBtnClicked", "call UIController.FreeCashBtnClicked", "wait 0.1");
        Assert.Single(Object.FindObjectsOfType<PopUp>());
        Play.Do("call PopUp.BackBtn", "wait 0.1");
        Assert.Empty(Object.FindObjectsOfType<PopUp>());
        Play.Do("call UIController.FreeCashBtnClicked", "wait 0.1");
        Assert.Single(Object.FindObjectsOfType<PopUp>());
        Play.Do("call UIController.MoreGameBtnClicked", "wait 0.2");
        ReadData feed = Play.Find<ReadData>();
        // Every more-games button ends up with an override sprite whose texture is 4 pixels wide,
        // i.e. the feed images were applied.
        Assert.All(feed.MoreGamesPanel, b => Assert.Equal(4, b.GetComponent<Image>().overrideSprite.texture.width));
        feed.MoreGamesPanel[1].onClick.Invoke();
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.cargodrive", Log);
        Play.Do("call UIController.Rateus", "call UIController.ExitBtnClicked");
        // Rating opens the store page for the app's own bundle identifier, and pressing exit
        // caches a default interstitial.
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier, Log);
        Assert.Contains("Chartboost: cache interstitial Default", Log);
        Assert.False(Shell.Execute("call QuitUIController.YesPressed", Play.Output));
    }

    [Fact]
    public void CarouselPlacesAndScalesCardsByOffsetWithinBounds()
    {
        Play.ToMainMenu();
        LevelScroller s = Play.Find<LevelScroller>();
        // RightMove at index 0 stays at 0. The card at the current index sits at MoveLeft[0] with
        // Scale1.
        Play.Do("call LevelScroller.RightMove");
        Assert.Equal(0, s.CurrentIndex);
        Assert.Equal((s.MoveLeft[0], s.Scale1), (s.ContentList[0].localPosition, s.ContentList[0].localScale));
        // Five LeftMoves stop at index 3. Card 2, one behind, goes to MoveOut, and card 4, one
        // ahead, goes to MoveLeft[1] with scale2.
        for (int i = 0; i < 5; i++) Play.Do("call LevelScroller.LeftMove");
        Assert.Equal(3, s.CurrentIndex);
        Assert.Equal(s.MoveOut, s.ContentList[2].localPosition);
        Assert.Equal((s.MoveLeft[0], s.Scale1), (s.ContentList[3].localPosition, s.ContentList[3].localScale));
        Assert.Equal((s.MoveLeft[1], s.scale2), (s.ContentList[4].localPosition, s.ContentList[4].localScale));
        // Back to index 2: card 2 now has offset 0 and card 4 has offset 2, so card 4 moves to
        // MoveLeft[2] with scale3.
        Play.Do("call LevelScroller.RightMove");
        Assert.Equal(2, s.CurrentIndex);
        Assert.Equal((s.MoveLeft[0], s.Scale1), (s.ContentList[2].localPosition, s.ContentList[2].localScale));
        Assert.Equal((s.MoveLeft[2], s.scale3), (s.ContentList[4].localPosition, s.ContentList[4].localScale));
    }

    [Fact]
    public void MusicAndEffectsSwitchedOffStaySilentThroughPlay()
    {
        MenuWith(("PlayerFirstTime", 0));
        Play.Do("call OptionsUIController.MusicClicked", "call OptionsUIController.SoundClicked");
        // Output before this point is skipped, so turning the music and sound off cannot itself
        // fail the checks below.
        int from = Log.Length;
        Play.Do("call UIController.PressedMissionMode 1", "call LevelSelection.LevelsClick 1", "call LevelSelection.PlayBtnClicked", "wait 3.5", "call Loading.ContinueBtnClicked",
            "wait 0.2", "call SoundController.CrashSound", "call SoundController.LevelCompleteSound");
        Assert.Equal("GamePlay", Scene);
        Assert.DoesNotContain("[music]", Log.Substring(from));
        Assert.DoesNotContain("[sound]", Log.Substring(from));
        Assert.False(Play.Find<SoundController>().GetComponent<AudioSource>().isPlaying);
        // After sound is set to 0, the next CrashSound does log a crash clip, so the earlier
        // silence came from the saved flag.
        Constants.setSound(0);
        Play.Do("call SoundController.CrashSound");
        Assert.Contains("[sound] crash_", Log.Substring(from));
    }

    [Fact]
    public void UnlocksAndStarsAreKeptPerMissionMode()
    {
        // Mode 3 has no saved unlock. Mode 1 has 2 stars on level 1, and mode 2 is already
        // unlocked to level 20.
        MenuWith(("MissionModeStars_1_1", 2), ("MissionMode_2", 20));
        Play.Do("call UIController.PressedMissionMode 3");
        UIController.SelectedLevel = 1;
        // With SelectedLevel 1 as the highest unlocked level, this call raises MissionMode_3 to 2.
        // The second call leaves it at 2.
        LevelSelection.SetTotalUnlockLevels();
        LevelSelection.SetTotalUnlockLevels();   // level 1 is no longer the highest: no second unlock
        UIController.LevelStar = 3;
        // A star count is saved only when it beats the level's best, so 3 is kept and the later 1
        // is ignored.
        LevelSelection.SetTotalStarsInEachLevel(3);
        UIController.LevelStar = 1;
        LevelSelection.SetTotalStarsInEachLevel(1);   // below the best: kept at 3
        Play.Do("call UIController.PressedMissionMode 3");
        Assert.Equal((2, 3, true, false), (PlayerPrefs.GetInt("MissionMode_3"), Stars(1), Level(2).interactable, Level(3).interactable));
        Play.Do("call UIController.PressedMissionMode 1");
        // Mode 1 keeps its own 2 stars and its own locked level 2, so nothing from the mode 3
        // changes leaked into it.
        Assert.Equal((2, false), (Stars(1), Level(2).interactable));
        Play.Do("call UIController.PressedMissionMode 2");
        UIController.SelectedLevel = 20;
        // Finishing level 20 of mode 2 leaves MissionMode_2 at 20, not 21, and all 20 levels stay
        // unlocked.
        LevelSelection.SetTotalUnlockLevels();
        Assert.Equal((20, 0), (PlayerPrefs.GetInt("MissionMode_2"), Stars(1)));
        Assert.All(Enumerable.Range(1, 20), n => Assert.True(Level(n).interactable));
    }

    [Fact]
    public void EnergyGatesPlayAVideoAddsOneAndPaidUnlimitedEnergyPlaysFree()
    {
        Play.ToMainMenu();
        PlayerPrefs.SetFloat("Energy", 0);
        Play.Do("call LevelSelection.PlayBtnClicked");
        Assert.False(Levels.loadingPanel.activeSelf);
        // Once a video is available, an incomplete result adds no energy, while a complete one
        // adds 1 (0 to 1) and opens the loading panel.
        Heyzap.HZIncentivizedAd.SetAvailable(true);
        Play.Do("call VehicleSelection.WatchVideoGetEnergy");
        Heyzap.HZIncentivizedAd.Finish("incentivized_result_incomplete");
        Assert.Equal(0f, Energy);
        Heyzap.HZIncentivizedAd.Finish("incentivized_result_complete");
        Assert.Equal((1f, true), (Energy, Levels.loadingPanel.activeSelf));
        // With the billing client set to pay, the unlimited-energy purchase saves 1. Later plays
        // and shop continues then go straight to loading with no message pop-up.
        AndroidInAppPurchaseManager.Client.SetPaying(true);
        Play.Do("scene MainMenu", "call VehicleSelection.UnlimitedEnergyClicked", "call LevelSelection.PlayBtnClicked");
        Assert.Equal((1, true), (PlayerPrefs.GetInt("UnlimitedEnergy"), Levels.loadingPanel.activeSelf));
        Play.Do("scene MainMenu", "call VehicleSelection.ContinueBtnClicked");
        Assert.True(Levels.loadingPanel.activeSelf);
        Assert.False(Play.Find<VehicleSelection>().MsgPopUp.activeSelf);
        // Play with unlimited energy leaves the saved value unchanged.
        float unlimited = Energy;
        Play.Do("scene MainMenu", "call LevelSelection.PlayBtnClicked");
        Assert.Equal(unlimited, Energy);
    }

    [Fact]
    public void PurchasesNeedTheFullPriceAndStorePricesFallBackOnlyWithoutProductDetails()
    {
        MenuWith(("TotalCash", 6000));
        PurchasingPopUp pop = Play.Find<VehicleSelection>().purchasingPopUp.GetComponent<PurchasingPopUp>();
        // 6000 cash is enough for vehicle 1, so it gets a confirmation. Vehicle 2 at 7000 is not,
        // so it gets a warning, and refusing the first leaves cash and Vehicle_1 as they were.
        Play.Do("call VehicleSelection.DirectVehicleShow 1", "call VehicleSelection.vehicleBuyBtnClicked");
        Assert.Equal("Confirmation", pop.title.text);
        Play.Do("call PurchasingPopUp.NoBtnClicked", "call VehicleSelection.DirectVehicleShow 2", "call VehicleSelection.vehicleBuyBtnClicked");
        Assert.Equal("Warning", pop.title.text);
        Assert.Equal((0, 6000), (PlayerPrefs.GetInt("Vehicle_1"), Constants.GetTotalCash()));
        // Product details are given only for gold_pack_2, so just that price changes and the other
        // two keep their fallbacks.
        AndroidInAppPurchaseManager.Client.Inventory.AddProduct(new GoogleProductTemplate { SKU = "gold_pack_2", LocalizedPrice = "4,49 €" });
        AndroidInAppPurchaseManager.Client.SetPaying(true);
        Play.Do("call PurchasingPopUp.StoreBtnClicked", "wait 0.1", "call Store.CurrencyPack gold_pack_2", "call Store.CurrencyPack gold_pack_7");
        Assert.Equal(new[] { "3.99$", "4,49 €", "7.99$" }, Play.Find<Store>().goldPrices.Select(t => t.text));
        // Buying the two packs brings 6000 to 21000, so together they add 15000, and the menu
        // total shows the same number.
        Assert.Equal(("21000", 21000), (Play.Find<UIController>().totalCash.text, Constants.GetTotalCash()));
    }
}
