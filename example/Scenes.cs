// The game's four scenes, built in code as Unity would load them from its scene files: objects, the game's
// components and every inspector field the scripts read. No game logic lives here.
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene entirely from code. Every builder creates GameObjects, adds the game's
/// components and fills their fields, often with objects made earlier in the same builder. Register
/// hands the four builders to EngineHost by name. Every object is made through the helpers at the
/// bottom, so positions, active flags and asset names all pass through them. The only static state
/// is Stick and feedUrl: Stick is replaced each time GamePlay runs, and the first FeedUrl call sets
/// feedUrl, which later calls reuse.
/// </summary>
public static class Scenes
{
    /// <summary>The GamePlay scene's on-screen joystick; the shell's `stick` command sets its axes.</summary>
    public static Joystick Stick;

    public static void Register()
    {
        // Each scene name is paired with its builder. Program calls Register before
        // EngineHost.Start("Splash"), so the name passed there must be one of these four keys.
        EngineHost.RegisterScene("Splash", Splash);
        EngineHost.RegisterScene("MainMenu", MainMenu);
        EngineHost.RegisterScene("Animation", Animation);
        EngineHost.RegisterScene("GamePlay", GamePlay);
    }

    // ---------------------------------------------------------------- Splash

    public static void Splash()
    {
        // The SoundController shares its object with an AudioSource added just before it. Each
        // clip is an AudioClip built from a name alone, so these names are the only thing that
        // tells the clips apart.
        GameObject sound = Obj("SoundController", null);
        sound.AddComponent<AudioSource>();
        SoundController sc = sound.AddComponent<SoundController>();
        sc.menu_music_clip = Clip("menu_music");
        sc.ingame_music_clip = Clip("ingame_music");
        sc.btn_sound_clip = Clip("button_click");
        sc.animationBgSound = Clip("intro_music");
        sc.level_complete = Clip("level_complete");
        sc.game_over = Clip("game_over");
        sc.greenRing = Clip("green_ring");
        sc.carCrash = Clip("car_crash");
        sc.starsCollect = Clip("star_collect");
        // Clips numbers from 1, so this list holds greeting_1, greeting_2 and greeting_3. Mats, by
        // contrast, numbers from 0.
        sc.GreetingSoundsList = Clips("greeting", 3);
        sc.CrashSoundsList = Clips("crash", 3);
        sc.TrafficSoundsList = Clips("traffic_horn", 3);
        sc.DialogSoundsList = Clips("dialog", 3);

        // The ad wrapper sits on the kept integration object, so every scene finds it.
        GameObject integration = Obj("IntegrationManager", null);
        // Both components sit on one parentless root object, and only this builder creates them.
        integration.AddComponent<IntegrationManager>();
        integration.AddComponent<AllAds>();

        // SplashUI gets a one-element hideObj array holding only the logo, plus a label that
        // starts with the prompt text.
        GameObject canvas = Ui("SplashCanvas", null);
        SplashUI splash = canvas.AddComponent<SplashUI>();
        splash.hideObj = new[] { Pic("Logo", canvas.transform).gameObject };
        splash.Loading_txt = Label("Loading_txt", canvas.transform, "Tap to start");
    }

    // ---------------------------------------------------------------- MainMenu

    public static void MainMenu()
    {
        // Prefabs is created inactive. The free-cash pop-up under it is therefore inactive in the
        // hierarchy even though its own flag is on, and UIController receives it through freeCash.
        Transform prefabs = Obj("Prefabs", null, active: false).transform;
        GameObject freeCash = Ui("FreeCashPopUp", prefabs);
        PopUp popUp = freeCash.AddComponent<PopUp>();
        popUp.title_txt = Label("Title", freeCash.transform, "Free Gold");
        popUp.msg_txt = Label("Message", freeCash.transform, "Watch a video to earn free gold");
        popUp.btn_txt = Label("ButtonText", freeCash.transform, "Watch");

        // The camera at (0, 2, -8) is handed to the character shop as mainCam. EnergySystem gets a
        // root object of its own.
        GameObject mainCam = Obj("Main Camera", null, new Vector3(0, 2, -8));
        Obj("EnergySystem", null).AddComponent<EnergySystem>();

        // The character shop's 3D side: five heroes on a turntable, one shown at a time.
        GameObject garage = Obj("Garage", null);
        // CharacterRotation is pointed at its own transform, which is the turntable that parents
        // all five heroes.
        GameObject turntable = Obj("Turntable", garage.transform);
        CharacterRotation rotation = turntable.AddComponent<CharacterRotation>();
        rotation.target = turntable.transform;
        // heroes and bodies are parallel arrays: bodies[i] is the Body child of heroes[i]. Its
        // starting material is named hero_i_colour_0, the same name as element 0 of hero i's
        // colour list, which the shop below builds for heroes 0 to 2.
        GameObject[] heroes = new GameObject[5], bodies = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            heroes[i] = Obj("Hero_" + i, turntable.transform);
            bodies[i] = Obj("Body", heroes[i].transform);
            bodies[i].AddComponent<MeshRenderer>().material = Mat("hero_" + i + "_colour_0");
        }
        // Both sticker renderers hang under hero 0. Mesh names their materials after the
        // lowercased object names, giving sticker_chest and sticker_back, while matList holds
        // sticker_0 to sticker_2.
        Stickers stickers = garage.AddComponent<Stickers>();
        stickers.stickersList = new[] { Mesh("Sticker_Chest", heroes[0].transform), Mesh("Sticker_Back", heroes[0].transform) };
        stickers.matList = Mats("sticker", 3);

        GameObject canvas = Ui("MenuCanvas", null);
        Transform c = canvas.transform;
        UIController ui = canvas.AddComponent<UIController>();
        // Both totals start as empty labels, because Label's text defaults to "".
        ui.totalCash = Label("TotalCash", c);
        ui.totalScore = Label("TotalScore", c);
        ui.freeCash = freeCash;

        // Mode choice slides out and the level panel slides in (PlayReverse), Back plays them forward again.
        GameObject modePanel = Ui("ModePanel", c);
        // The three mode buttons, Mode1Btn to Mode3Btn, are held by no field. The level panel
        // starts 1280 units to the right of the mode panel's origin.
        for (int m = 1; m <= 3; m++) Btn("Mode" + m + "Btn", modePanel.transform);
        GameObject levelPanel = Ui("LevelUIPanel", c);
        levelPanel.transform.localPosition = new Vector3(1280, 0, 0);
        // Tween creates both tweens disabled. Played forward, the mode panel goes from -1280 to 0
        // and the level panel from 0 to 1280. Played in reverse, the mode panel leaves for -1280
        // and the level panel arrives at 0 from its starting 1280.
        ui.missionModeAnim = new[]
        {
            Tween(modePanel, new Vector3(-1280, 0, 0), Vector3.zero),
            Tween(levelPanel, Vector3.zero, new Vector3(1280, 0, 0))
        };

        // Level selection: 20 level buttons on 5 carousel pages of 4, each with 3 stars.
        LevelSelection levels = levelPanel.AddComponent<LevelSelection>();
        levels.LevelUIPanel = levelPanel;
        // The order matters, because the level buttons below start with index 3, the locked
        // sprite.
        levels.LevelImgList = new[] { Spr("level_red"), Spr("level_green"), Spr("level_blue"), Spr("level_locked") };
        GameObject pages = Ui("LevelPages", levelPanel.transform);
        LevelScroller scroller = pages.AddComponent<LevelScroller>();
        // The five pages each get one slot in three parallel arrays. MoveLeft and MoveRight hold
        // the same value for a page, 700 times its index, so the pages start at x 0, 700, 1400,
        // 2100 and 2800.
        scroller.ContentList = new RectTransform[5];
        scroller.MoveLeft = new Vector3[5];
        scroller.MoveRight = new Vector3[5];
        for (int p = 0; p < 5; p++)
        {
            scroller.MoveLeft[p] = scroller.MoveRight[p] = new Vector3(700 * p, 0, 0);
            scroller.ContentList[p] = (RectTransform)Ui("Page" + (p + 1), pages.transform).transform;
            scroller.ContentList[p].localPosition = scroller.MoveLeft[p];
        }
        // MoveOut sits one 700-unit step to the left of Page1. The three scale steps, 1, 0.8 and
        // 0.6, are kept as separate fields.
        scroller.MoveOut = new Vector3(-700, 0, 0);
        scroller.Scale1 = Vector3.one;
        scroller.scale2 = new Vector3(0.8f, 0.8f, 1);
        scroller.scale3 = new Vector3(0.6f, 0.6f, 1);
        levels.levelList = new GameObject[20];
        levels.levelwiseStars = new LevelSelection.Stars[20];
        for (int i = 0; i < 20; i++)
        {
            // Integer division puts four buttons on each page. Levels 1 to 4 (i 0 to 3) go on
            // Page1, and level 20 (i 19, 19 / 4 = 4) goes on Page5.
            Button level = Btn("Level" + (i + 1), scroller.ContentList[i / 4]);
            // Laid out locked: CheckToUpdateLevelsUnlock locks only the first ten and unlocks up to the saved count.
            level.interactable = false;
            level.GetComponent<Image>().sprite = levels.LevelImgList[3];
            levels.levelList[i] = level.gameObject;
            GameObject[] stars = new GameObject[3];
            // Each level gets three hidden star images. They are wrapped with the level's name in
            // a Stars entry at the same index as its button in levelList.
            for (int s = 0; s < 3; s++) stars[s] = Pic("Star" + (s + 1), level.transform, false).gameObject;
            levels.levelwiseStars[i] = new LevelSelection.Stars { name = "Level" + (i + 1), totalStar = stars };
        }
        // The four objective texts become labels that all start hidden.
        string[] objectives = { "Fly to the accident", "Pick up the injured", "Carry them to the hospital", "Beat the clock" };
        levels.totalObjectivesList = new GameObject[4];
        for (int i = 0; i < 4; i++)
            levels.totalObjectivesList[i] = Label("Objective" + (i + 1), levelPanel.transform, objectives[i], false).gameObject;
        // Play starts non-interactable, and only its GameObject is kept.
        Button play = Btn("PlayBtn", levelPanel.transform);
        play.interactable = false;
        levels.playBtn = play.gameObject;
        Btn("BackBtn", levelPanel.transform);

        // The loading screen that both level selection and the character shop open.
        GameObject loadingPanel = Ui("LoadingPanel", c, false);
        // This single inactive loading panel is shared: level selection gets it as
        // levels.loadingPanel, and the shop gets it as shop.loadingPanel.
        Loading loading = loadingPanel.AddComponent<Loading>();
        loading.levelNo = Label("LevelNo", loadingPanel.transform);
        loading.ProgressBarPanel = Ui("ProgressBar", loadingPanel.transform);
        loading.ProgressBarSlider = Pic("Fill", loading.ProgressBarPanel.transform);
        // The fill image starts empty, at fillAmount 0.
        loading.ProgressBarSlider.fillAmount = 0;
        loading.continueBtn = Btn("ContinueBtn", loadingPanel.transform, false).gameObject;
        levels.loadingPanel = loadingPanel;

        // Character shop: the controller stays on the garage, its screen and pop-ups are closed.
        VehicleSelection shop = garage.AddComponent<VehicleSelection>();
        // The shop reuses the garage's arrays, so index i names the same hero in both.
        shop.vehicleList = heroes;
        shop.vehicleBodyList = bodies;
        // Colour lists exist only for heroes 0, 1 and 2, five materials each. For example, hero
        // 1's list runs from hero_1_colour_0 to hero_1_colour_4.
        shop.vehicleMaterialList_1 = Mats("hero_0_colour", 5);
        shop.vehicleMaterialList_2 = Mats("hero_1_colour", 5);
        shop.vehicleMaterialList_3 = Mats("hero_2_colour", 5);
        shop.loadingPanel = loadingPanel;
        shop.mainCam = mainCam;
        GameObject shopUI = Ui("VehicleSelectionUI", c, false);
        shop.vehicleSelection_UI = shopUI;
        GameObject cars = Ui("CarsPanel", shopUI.transform);
        shop.carsPanel = cars;
        // These four arrays are indexed like the heroes and filled in the loop below.
        shop.vehicle_LowerLockList = new GameObject[5];
        shop.StatsList = new GameObject[5];
        shop.ColorList = new GameObject[5];
        shop.ColorBtnList = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            Button thumb = Btn("HeroThumb" + i, cars.transform);
            shop.vehicle_LowerLockList[i] = Pic("Lock", thumb.transform).gameObject;
            // The stats grow with the index: hero 0 reads "Speed 6  Armour 5" and hero 4 reads
            // "Speed 10  Armour 9". All of them start hidden.
            shop.StatsList[i] = Label("Stats" + i, cars.transform, "Speed " + (6 + i) + "  Armour " + (5 + i), false).gameObject;
            Button colour = Btn("Colour" + i, cars.transform);
            shop.ColorList[i] = colour.gameObject;
            // Each colour's buy button is a child of its colour button, not of the cars panel.
            shop.ColorBtnList[i] = Btn("ColourBuy", colour.transform).gameObject;
        }
        shop.vehicle_CenterLock = Pic("CenterLock", cars.transform).gameObject;
        shop.buyBtn = Btn("BuyBtn", cars.transform).gameObject;
        shop.vehicleBuy_txt = Label("VehiclePrice", shop.buyBtn.transform);
        shop.continueBtn = Btn("ContinueBtn", cars.transform).gameObject;
        // The energy pop-up starts hidden. Its two buttons are held by no field.
        GameObject energyPopUp = Ui("EnergyPopUp", c, false);
        shop.MsgPopUp = energyPopUp;
        shop.EnergyMsg = Label("EnergyMsg", energyPopUp.transform, "Out of energy! Watch a video for one more play.");
        Btn("WatchVideoBtn", energyPopUp.transform);
        Btn("UnlimitedEnergyBtn", energyPopUp.transform);

        // The inactive store object returned here is also given to the purchasing pop-up as its
        // storePop.
        GameObject store = BuildStore(c);
        GameObject purchase = Ui("PurchasingPopUp", c, false);
        PurchasingPopUp pp = purchase.AddComponent<PurchasingPopUp>();
        pp.title = Label("Title", purchase.transform);
        pp.msg = Label("Message", purchase.transform);
        pp.noBtn = Btn("NoBtn", purchase.transform).gameObject;
        pp.yesBtn = Btn("YesBtn", purchase.transform).gameObject;
        pp.backBtn = Btn("BackBtn", purchase.transform).gameObject;
        pp.storeBtn = Btn("StoreBtn", purchase.transform).gameObject;
        pp.storePop = store;
        shop.purchasingPopUp = purchase;

        // Options and quit controllers are on the menu, their buttons carry no labels.
        GameObject options = Ui("OptionsUI", c);
        // The options controller receives two on/off sprite pairs and four images to swap them on.
        OptionsUIController opt = options.AddComponent<OptionsUIController>();
        opt.btnOn_Img = Spr("btn_on");
        opt.btnOff_Img = Spr("btn_off");
        opt.checkboxOn = Spr("checkbox_on");
        opt.checkboxOff = Spr("checkbox_off");
        opt.music_Img = Pic("MusicBtn", options.transform);
        opt.sound_Img = Pic("SoundBtn", options.transform);
        opt.tilt_Img = Pic("TiltCheckbox", options.transform);
        opt.button_Img = Pic("ButtonsCheckbox", options.transform);
        // The quit controller's object gets only the click clip set.
        Ui("QuitUI", c).AddComponent<QuitUIController>().clickClip = Clip("button_click");

        GameObject lucky = Ui("LuckyBonus", c);
        // Passing false marks this as the menu's bonus panel. The level-complete screen builds
        // another one with true.
        BuildBonusPanel(lucky, false);

        GameObject notice = Ui("NoticePopUp", c, false);
        // Of the notice pop-up's parts, only the back button starts hidden.
        GenericPopUp generic = notice.AddComponent<GenericPopUp>();
        generic.title = Label("Title", notice.transform, "Notice");
        generic.msg = Label("Message", notice.transform);
        generic.btnText = Label("ButtonText", notice.transform, "OK");
        generic.backBtn = Btn("BackBtn", notice.transform, false).gameObject;

        // More games: the feed shipped in example/, one button for each of its games.
        GameObject more = Ui("MoreGames", c, false);
        // The panel starts hidden and is held by UIController as moreGames. The FeedUrl call below
        // writes the feed file only the first time it runs.
        ui.moreGames = more;
        ReadData feed = more.AddComponent<ReadData>();
        feed.URL = FeedUrl();
        // The feed component starts with a 1 x 1 placeholder texture.
        feed.tex = new Texture2D(1, 1);
        // There are three fixed game slots, each a GameRect holding a button and an info panel.
        // The three arrays share their indexes.
        feed.MoreGamesPanel = new Button[3];
        feed.LeftPanel = new GameObject[3];
        feed.PanelRect = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            feed.PanelRect[i] = Ui("GameRect" + (i + 1), more.transform);
            feed.MoreGamesPanel[i] = Btn("Game" + (i + 1), feed.PanelRect[i].transform);
            feed.LeftPanel[i] = Ui("GameInfo" + (i + 1), feed.PanelRect[i].transform);
        }
        Btn("CloseBtn", more.transform);
    }

    // ---------------------------------------------------------------- Animation (intro cut-scene)

    public static void Animation()
    {
        // Prefabs starts inactive, so the two projectile templates under it stay inactive.
        // Missiles get Speed 40 and bullets Speed 60.
        Transform prefabs = Obj("Prefabs", null, active: false).transform;
        GameObject missile = Obj("Missile", prefabs);
        missile.AddComponent<Move>().Speed = 40;
        GameObject bullet = Obj("Bullet", prefabs);
        bullet.AddComponent<Move>().Speed = 60;

        // The Cutscene root holds the handler, and every shot object is its child.
        GameObject root = Obj("Cutscene", null);
        AnimationHandler handler = root.AddComponent<AnimationHandler>();
        // Only the first shot object is active (i == 0); the other four start inactive.
        string[] shotNames = { "Shot_JetAttack", "Shot_Gunfire", "Shot_Rescue", "Shot_Escape", "Shot_Title" };
        handler.totalScenes = new GameObject[shotNames.Length];
        for (int i = 0; i < shotNames.Length; i++)
            handler.totalScenes[i] = Obj(shotNames[i], root.transform, active: i == 0);
        // shot[i] is the transform of totalScenes[i], so both arrays share their indexes.
        Transform[] shot = System.Array.ConvertAll(handler.totalScenes, s => s.transform);

        // Shot 1: a jet fires three missiles at the city.
        Cam1_Controller jetShot = shot[0].gameObject.AddComponent<Cam1_Controller>();
        // The jet sits at (0, 30, -50) inside shot 1. Jet_Pos is 1 unit below and 3 ahead of it,
        // in the jet's own space. The missile template serves as its Bullet, and nextScene is
        // totalScenes[1], the gunfire shot.
        GameObject jet = Obj("Jet", shot[0], new Vector3(0, 30, -50));
        jetShot.Jet_Pos = Obj("Jet_Pos", jet.transform, new Vector3(0, -1, 3));
        jetShot.Bullet = missile;
        jetShot.nextScene = handler.totalScenes[1];

        // Shot 2: terrorists open fire.
        BulletTesting gunner = Obj("Gunner", shot[1], new Vector3(5, 1, 0)).AddComponent<BulletTesting>();
        // The gunner in shot 2 is given the bullet template, with delaytime 0.5.
        gunner.Bullet = bullet;
        gunner.delaytime = 0.5f;

        // Shot 3: the hero lands, walks to the civilian, picks them up and flies off.
        Cam_4 rescue = shot[2].gameObject.AddComponent<Cam_4>();
        // The hero gets an Animator on its own object. Hand and CarryPoint are its children, so
        // they follow it. Rescue's nextScene is index 3, the escape shot.
        GameObject hero = Obj("Hero", shot[2], new Vector3(0, 3, 0));
        hero.AddComponent<Animator>();
        rescue.Player = hero;
        rescue.Player_BodyPart = Obj("Hand", hero.transform, new Vector3(0.4f, 1.2f, 0.3f));
        rescue.Body = Obj("CarryPoint", hero.transform, new Vector3(0, 1.4f, 0.2f));
        rescue.Target = Obj("Civilian", shot[2], new Vector3(0, 0, 4));
        rescue.nextScene = handler.totalScenes[3];

        // Shot 4 holds only the helicopter and shot 5 only the title canvas; neither gets a script
        // here.
        Obj("Helicopter", shot[3], new Vector3(0, 20, 10));
        Label("Title", Ui("TitleCanvas", shot[4]).transform, "Hero Rescue");

        GameObject canvas = Ui("AnimCanvas", null);
        // An alpha of 0 makes the fader start fully transparent. ScreenFaderSB sits on the image's
        // own object and is given the cut-scene handler, and its loading object starts hidden.
        Image fader = Pic("Fader", canvas.transform);
        fader.color = new Color(0, 0, 0, 0);
        ScreenFaderSB sf = fader.gameObject.AddComponent<ScreenFaderSB>();
        sf.FaderImage = fader;
        sf.animationHandler = handler;
        sf.loadingObj = Ui("Loading", canvas.transform, false);
        Label("LoadingText", sf.loadingObj.transform, "Loading...");
    }

    // ---------------------------------------------------------------- GamePlay

    // Layout of every level, in world x/z (the rig moves 12 units/s flying): the first ring straight north of the
    // start, its hospital east of the ring; the second task repeats that 60 units east. Pickups lie west, rocks east,
    // the two hurdles south-west and south-east, traffic and effects further south, all off those straight paths.
    static readonly Vector3 Start1 = new Vector3(0, 0, 0), Ring1 = new Vector3(0, 0, 36), Dest1 = new Vector3(36, 0, 36);
    /// <summary>
    /// From each start the ring is 36 units north and the hospital 36 units further east, so at 12
    /// units/s each leg takes 3 seconds. Task 2's points are task 1's shifted by (60, 0, 0).
    /// </summary>
    static readonly Vector3 Start2 = new Vector3(60, 0, 0), Ring2 = new Vector3(60, 0, 36), Dest2 = new Vector3(96, 0, 36);

    public static void GamePlay()
    {
        // The control settings live under the inactive Prefabs root, carry a VehicleSettings and
        // two buttons, and are handed to UIManager as controlSettings.
        Transform prefabs = Obj("Prefabs", null, active: false).transform;
        GameObject starEffect = Obj("StarParticles", prefabs);
        GameObject hitEffect = Obj("HitSpark", prefabs);
        GameObject controls = Ui("ControlSettings", prefabs);
        controls.AddComponent<VehicleSettings>();
        Btn("TiltBtn", controls.transform);
        Btn("ButtonsBtn", controls.transform);

        Obj("Sounds", null).AddComponent<AudioSource>().clip = Clip("city_ambience");
        // Both cameras start at (0, 3, -6), the same offset the start-camera manager uses below to
        // follow the rig. The intro spotlight starts hidden at Ring1 and is handed over as
        // ObjectToEnable.
        GameObject mainCam = Obj("Main Camera", null, new Vector3(0, 3, -6));
        mainCam.AddComponent<VehicleCamera>();
        GameObject startCam = Obj("StartCamera", null, new Vector3(0, 3, -6));
        GameObject introSpot = Obj("IntroSpotlight", null, Ring1, false);

        // The HUD and its panels, before the levels so that the levels can point at them.
        GameObject canvas = Ui("GameCanvas", null);
        Transform c = canvas.transform;
        UIManager ui = canvas.AddComponent<UIManager>();
        ui.mainCam = mainCam;
        ui.controlSettings = controls;

        GameObject hud = Ui("GameplayUI", c);
        Transform h = hud.transform;
        // timeText is the one label that every one of the forty levels receives as its TimeText.
        GameObject timeBar = Ui("TimeBar", h);
        Text timeText = Label("TimeText", timeBar.transform);
        ui.timeBar = timeBar;
        ui.gameTotalTask_txt = Label("TaskCount", h, "Rescue the injured civilians");
        ui.staminaImage = Pic("Stamina", h);
        ui.healthImage = Pic("Health", h);
        ui.vehiclesBtn = Btn("CameraBtn", h).gameObject;
        GameObject controlsPanel = Ui("VehicleControlsPanel", h);
        ui.VehicleControlsPanel = controlsPanel;
        // The fly button starts shown and the shoot button hidden; PlayerController gets both.
        // ModeBtn and PauseBtn are held by no field.
        Button flyBtn = Btn("FlyingButton", controlsPanel.transform);
        GameObject shootBtn = Btn("ShootButton", controlsPanel.transform, false).gameObject;
        Btn("ModeBtn", controlsPanel.transform);
        Btn("PauseBtn", h);
        ui.flyingBtn = flyBtn.gameObject;
        GameObject taskDes = Ui("TaskDescription", h);
        // When enabled, the task description tween runs from y 500 to y 250.
        ui.taskDesPanel = Tween(taskDes, new Vector3(0, 500, 0), new Vector3(0, 250, 0));
        ui.msgTaskDoing = Label("TaskMessage", taskDes.transform);
        // The task timer panel and the hint panel both start hidden.
        ui.taskTimerPanel = Ui("TaskTimerPanel", h, false);
        ui.eachTaskTimer_txt = Label("TaskTimer", ui.taskTimerPanel.transform);
        ui.hintPanelObj = Ui("HintPanel", h, false);
        Label("HintText", ui.hintPanelObj.transform, "Out of stamina! Land to refill it.");
        // The progress bar's parent starts hidden with its fill at 0, and PlayerController
        // receives both.
        GameObject progressParent = Ui("ProgressBar", h, false);
        Image progress = Pic("Fill", progressParent.transform);
        progress.fillAmount = 0;
        GameObject secondTaskDialogue = Ui("SecondTaskDialogue", h, false);
        Label("DialogueText", secondTaskDialogue.transform, "Another civilian needs help! Follow the arrow.");

        // The crashed image, the crash pop-up and the continue pop-up all start hidden.
        ui.crashedImg = Pic("CrashedImg", c, false).gameObject;
        GameObject crash = Ui("CrashPopUp", c, false);
        crash.AddComponent<CrashPopUP>().msg = Label("Message", crash.transform, "Watch a video to continue");
        Btn("WatchVideoBtn", crash.transform);
        Btn("BackBtn", crash.transform);
        ui.crashPopUp = crash;
        GameObject continuePopUp = Ui("ContinuePopUp", c, false);
        GenericPopUp generic = continuePopUp.AddComponent<GenericPopUp>();
        generic.title = Label("Title", continuePopUp.transform, "Continue?");
        generic.msg = Label("Message", continuePopUp.transform, "Watch a video to continue the level");
        generic.btnText = Label("ButtonText", continuePopUp.transform, "Watch");
        generic.backBtn = Btn("BackBtn", continuePopUp.transform).gameObject;

        // The pause, game-over and level-complete panels all start hidden, each with its
        // controller and a title label.
        ui.pause = Ui("PausePanel", c, false);
        ui.pause.AddComponent<BaseUI>();
        Label("Title", ui.pause.transform, "Paused");
        ui.gameOver = Ui("GameOverPanel", c, false);
        ui.gameOver.AddComponent<GameOverUI>();
        Label("Title", ui.gameOver.transform, "Mission Failed");
        ui.levelComplete = Ui("LevelCompletePanel", c, false);
        Transform lc = ui.levelComplete.transform;
        LevelCompleteUI complete = ui.levelComplete.AddComponent<LevelCompleteUI>();
        Label("Title", lc, "Mission Complete");
        complete.levelBonus_lbl = Label("LevelBonus", lc);
        complete.starCollectBonus_lbl = Label("StarBonus", lc);
        complete.ringBonus_lbl = Label("RingBonus", lc);
        complete.totalBonus_lbl = Label("TotalBonus", lc);
        complete.doubleBonusBtn = Btn("DoubleBonusBtn", lc).gameObject;
        complete.scoreCounter_Clip = Clip("score_counter");
        // Passing true marks this as the level-clear bonus panel. It sits inside the
        // level-complete panel, so it is inactive in the hierarchy while that panel is.
        BuildBonusPanel(Ui("GameStatePanel", lc), true);
        // This scene builds its own store, separate from the menu's, and UIManager holds it as
        // storeUI.
        ui.storeUI = BuildStore(c);

        // Mini-map.
        GameObject map = Ui("MiniMap", c);
        // The inner map is sized 200 by 150 and holds the map arrow and the marker group.
        GameObject inner = Ui("InnerMap", map.transform);
        inner.AddComponent<InnerMap>();
        ((RectTransform)inner.transform).sizeDelta = new Vector2(200, 150);
        Ui("MapArrow", inner.transform).AddComponent<MapArrow>();
        Ui("MarkerGroup", inner.transform).AddComponent<MarkerGroup>();

        GameObject joystick = Ui("Joystick", c, false);
        // The joystick starts hidden. Stick is overwritten each time this scene is built, and the
        // same component also goes to the flying controller and the briefing pop-up.
        Stick = joystick.AddComponent<Joystick>();

        // The briefing pop-up over the intro camera.
        GameObject startUI = Ui("StartCameraUI", c);
        GameObject briefing = Ui("Message_Popup", startUI.transform);
        Message_Popup mp = briefing.AddComponent<Message_Popup>();
        GameObject popup = Ui("Popup", briefing.transform);
        popup.AddComponent<Image>();
        // When enabled, the pop-up slides from 0 to y -800 in half a second.
        TweenPosition slide = Tween(popup, Vector3.zero, new Vector3(0, -800, 0));
        slide.duration = 0.5f;
        mp.POPUP = popup;
        mp.Img = Pic("Portrait", popup.transform);
        mp.Title = Label("Title", popup.transform);
        mp.Message1 = Label("Message1", popup.transform);
        mp.Message2 = Label("Message2", popup.transform);
        Btn("StartBtn", popup.transform);
        mp.GameObjectOff = mainCam;
        mp.GameObjectOn = startCam;
        mp.GameplayUI = hud;
        mp.StartCameraUI = startUI;
        mp.joySticke = joystick;
        ui.messagepopup = mp;

        GameObject faderObj = Ui("Fader", c);
        // Unlike the cut-scene fader, this one is given no animationHandler.
        Image fader = faderObj.AddComponent<Image>();
        fader.color = new Color(0, 0, 0, 0);
        ScreenFaderSB sf = faderObj.AddComponent<ScreenFaderSB>();
        sf.FaderImage = fader;
        sf.loadingObj = Ui("Loading", c, false);
        Label("LoadingText", sf.loadingObj.transform, "Loading...");

        // The player rig: PlayerController places it at the level's start; the child "Player" carries the scripts.
        GameObject rig = Obj("PlayerRig", null, Start1);
        // The rig starts at Start1, the origin. Its Player child has the Player tag, a Rigidbody
        // with rotation frozen and a solid 1 x 2 x 1 box.
        GameObject player = Obj("Player", rig.transform);
        player.tag = "Player";
        player.AddComponent<Rigidbody>().freezeRotation = true;
        Box(player, new Vector3(1, 2, 1), false);
        Animator animator = player.AddComponent<Animator>();
        GameObject body = Obj("Body", player.transform);
        body.AddComponent<SkinnedMeshRenderer>().material = Mat("hero_suit");
        Mesh("Jetpack", player.transform);
        GameObject shoulderGun = Obj("ShoulderGun", player.transform);
        GameObject handGun = Obj("HandGun", player.transform, active: false);
        // The carried civilian starts hidden at (0, 1, 0.5) on the player and becomes the flying
        // controller's inHandPlayer.
        GameObject carried = Obj("CarriedCivilian", player.transform, new Vector3(0, 1, 0.5f), false);
        GameObject arrow = Obj("ArrowPointer", rig.transform, new Vector3(0, 2.5f, 0));
        // The first-person control starts hidden at a height of 1.6 on the rig. Its sensitivityX
        // is 1/30, about 0.033.
        GameObject fps = Obj("FpsControl", rig.transform, new Vector3(0, 1.6f, 0), false);
        MouseLooking look = fps.AddComponent<MouseLooking>();
        look.root = Obj("Pitch", fps.transform).transform;
        look.tex = new Texture2D(1, 1);
        look.sensitivityX = 1f / 30;
        // The intro camera manager follows the rig at (0, 3, -6), the same offset both cameras
        // start at.
        mp.startManger = new Message_Popup.StartCameraManager { FollowObject = rig, Offset = new Vector3(0, 3, -6), ObjectToEnable = introSpot };

        PlayerController pc = player.AddComponent<PlayerController>();
        pc.ui_manager = ui;
        pc.starParticlesEffect = starEffect;
        pc.progressbarchild = progress;
        pc.progressbarparent = progressParent;
        pc.arrowPointer = arrow;
        pc.secondTaskDialogue = secondTaskDialogue;
        pc.FpsControl = fps;
        pc.otherRendrer = body;
        pc.ShoulderGun = shoulderGun;
        pc.HandGun = handGun;
        pc.ShootButton = shootBtn;
        pc.FlyingButton = flyBtn.gameObject;
        // The yellow ring marker is a child of the arrow pointer, so it moves with the arrow.
        pc.yellowRing = Obj("YellowRingMarker", arrow.transform);
        pc.gamePlayCamera = mainCam;
        FlyingPlayerController fly = player.AddComponent<FlyingPlayerController>();
        fly.playerAnimator = animator;
        fly.inHandPlayer = carried;
        fly.joy = Stick;
        ui.flyingHandler = fly;

        // Forty levels, ten for each mission mode; LevelManager shows the chosen one.
        GameObject levelRoot = Obj("LevelManager", null);
        LevelManager manager = levelRoot.AddComponent<LevelManager>();
        // These lists are the same material names the menu's shop uses, e.g. hero_2_colour_0 to
        // hero_2_colour_4.
        manager.CarColorList_1 = Mats("hero_0_colour", 5);
        manager.CarColorList_2 = Mats("hero_1_colour", 5);
        manager.CarColorList_3 = Mats("hero_2_colour", 5);
        manager.LevelList = new GameObject[40];
        // The forty inactive levels are indexed 0 to 39, and all of them share the HUD's UIManager
        // and time label.
        for (int i = 0; i < 40; i++) manager.LevelList[i] = BuildLevel(i, levelRoot.transform, ui, timeText);

        // This object sits at Dest1, the first hospital, and gets no collider here.
        Obj("TriggerCheckForCars", null, Dest1).AddComponent<TriggerCheckForCars>();

        // Pickups, west of the start: a star, two green rings, the circle.
        GameObject star = Obj("Star", null, new Vector3(-15, 0, 8));
        // Only the size-2 child trigger is tagged Star; the Star parent is untagged. The green
        // pointers are size-3 triggers at z 16 and z 22, and the Circle trigger has no tag.
        Trigger("StarTrigger", star.transform, Vector3.zero, 2).tag = "Star";
        Trigger("GreenPointer1", null, new Vector3(-15, 0, 16), 3).tag = "GreenPointer";
        Trigger("GreenPointer2", null, new Vector3(-15, 0, 22), 3).tag = "GreenPointer";
        Trigger("Circle", null, new Vector3(-15, 0, 30), 3);
        // Hazards, south-east: rocks cost health, a hurdle trigger and a solid hurdle crash the hero.
        Trigger("Rocks1", null, new Vector3(15, 0, 8), 2).tag = "Rocks";
        // Rocks are size-2 triggers. Both hurdles are tagged AHurdles: the barrier at (15, 0, -12)
        // is a trigger, while the wall at (-15, 0, -12) is a solid 6 x 6 x 2 box.
        Trigger("Rocks2", null, new Vector3(15, 0, 14), 2).tag = "Rocks";
        Trigger("Barrier", null, new Vector3(15, 0, -12), 3).tag = "AHurdles";
        GameObject wall = Obj("Wall", null, new Vector3(-15, 0, -12));
        wall.tag = "AHurdles";
        Box(wall, new Vector3(6, 6, 2), false);

        // Traffic, south: a waypoint car with its trigger child, colours, wheels and stickers; a bus driving on.
        GameObject car = Obj("TrafficCar", null, new Vector3(-80, 0, -24));
        // A yaw of 90 degrees turns the car's forward axis to +x. Its trigger child is a size-5
        // cube whose TrafficController holds the car's hoMove.
        car.transform.rotation = Quaternion.Euler(0, 90, 0);
        car.tag = "TrafficVehicle";
        hoMove mover = car.AddComponent<hoMove>();
        mover.speed = 3;
        Trigger("TrafficTrigger", car.transform, Vector3.zero, 5).AddComponent<TrafficController>().ho_move = mover;
        CarColorChange paint = car.AddComponent<CarColorChange>();
        paint.CarColorList = Mats("car_paint", 4);
        paint.bodyMesh = Mesh("CarBody", car.transform);
        // Each wheel tween runs toward 360 degrees about x over 60 seconds, and the tweens share
        // index order with tweenRotaionList.
        paint.DisableTime = 10;
        paint.tweenRotaionList = new TweenRotation[4];
        for (int i = 0; i < 4; i++)
        {
            TweenRotation wheel = Obj("Wheel" + (i + 1), car.transform).AddComponent<TweenRotation>();
            wheel.to = new Vector3(360, 0, 0);
            wheel.duration = 60;
            paint.tweenRotaionList[i] = wheel;
        }
        Stickers carStickers = car.AddComponent<Stickers>();
        carStickers.stickersList = new[] { Mesh("Sticker_Left", car.transform), Mesh("Sticker_Right", car.transform) };
        carStickers.matList = Mats("car_sticker", 3);
        // The bus gets the same yaw at (-60, 0, -32) and moves at Speed 2.
        GameObject bus = Obj("TrafficBus", null, new Vector3(-60, 0, -32));
        bus.transform.rotation = Quaternion.Euler(0, 90, 0);
        bus.tag = "TrafficVehicle";
        bus.AddComponent<Move>().Speed = 2;

        // Effects, far south: a ragdoll that goes limp on Space, a pushed one, a falling shell, a score text.
        GameObject ragdoll = Obj("Ragdoll", null, new Vector3(40, 0, -40));
        // Each ragdoll part is a child with its own Rigidbody and 0.5 box, whose RagdollPartScript
        // points back at its owner's StairDismount.
        ragdoll.AddComponent<Animator>();
        ragdoll.AddComponent<RagdollScript>();
        StairDismount dismount = ragdoll.AddComponent<StairDismount>();
        RagdollPart("Hips", ragdoll.transform, new Vector3(0, 1, 0)).mainScript = dismount;
        RagdollPart("Spine", ragdoll.transform, new Vector3(0, 1.6f, 0)).mainScript = dismount;
        GameObject pushed = Obj("PushedRagdoll", null, new Vector3(50, 0, -40));
        RagdollForce force = pushed.AddComponent<RagdollForce>();
        // The push direction (0, 1, 1) points up and north in equal parts, with forceMultiplier 6.
        force.direction = new Vector3(0, 1, 1);
        force.forceMultiplier = 6;
        StairDismount pushedDismount = pushed.AddComponent<StairDismount>();
        RagdollPart("Hips", pushed.transform, new Vector3(0, 1, 0)).mainScript = pushedDismount;
        RagdollPart("Spine", pushed.transform, new Vector3(0, 1.6f, 0)).mainScript = pushedDismount;
        GameObject shell = Obj("Shell", null, new Vector3(60, 1.5f, -40));
        // The shell starts at y 1.5 moving down at 2. The ground box is centred at y 0 with a
        // height of 1, so its top is at 0.5. The 0.2 shell box meets it when the shell's centre
        // reaches 0.6, which is 0.9 below where it started.
        shell.AddComponent<Rigidbody>().velocity = new Vector3(0, -2, 0);
        Box(shell, new Vector3(0.2f, 0.2f, 0.2f), false);
        ShellDrop drop = shell.AddComponent<ShellDrop>();
        drop.ParticleHit = hitEffect;
        drop.Sounds = Clips("shell_drop", 2);
        Box(Obj("ShellGround", null, new Vector3(60, 0, -40)), new Vector3(4, 1, 4), false);
        GameObject score = Obj("ScoreText", null, new Vector3(0, 2, 4));
        score.AddComponent<TextMesh>().text = "+100";
        // The floating "+100" text is given a fadeTime of 2.
        score.AddComponent<ScoreTextScript>().fadeTime = 2;
    }

    static GameObject BuildLevel(int index, Transform parent, UIManager ui, Text timeText)
    {
        // Each block is ten levels: index / 10 + 1 gives 1 for indexes 0 to 9, 2 for 10 to 19, 3
        // for 20 to 29 and 4 for 30 to 39.
        int block = index / 10 + 1;
        GameObject go = Obj("Level" + (index + 1), parent, active: false);
        Transform t = go.transform;
        Level level = go.AddComponent<Level>();
        level.ui_manager = ui;
        level.TimeText = timeText;
        // The time limit drops 10 per block, so 130 - 10 * block gives 120 for levels 1 to 10 and
        // 90 for levels 31 to 40.
        level.time = 130 - 10 * block;
        // UIManager counts a task step at the start and after every ring and hospital, and hides all tasks when
        // the count reaches TotalNoTask; 1 hides them after the first ring, so the second task that PlayerController
        // opens at the first hospital (levels 11 and up) keeps its ring. With 2 that ring would be hidden again.
        level.TotalNoTask = 1;
        // Every level holds both tasks: index 0 at Ring1 and index 1 at Ring2.
        level.TaskList = new[] { Task("Task1", t, Ring1), Task("Task2", t, Ring2) };
        level.FinalDestinationPanel = Destination("FinalDestinationPanel", t, Dest1);
        level.FinalDestinationPanel2 = Destination("FinalDestinationPanel2", t, Dest2);
        level.FinalDestinationLast = Obj("FinalDestinationLast", t, Dest2, false);
        level.playerStartingPosition = Obj("PlayerStart", t, Start1);
        level.playerStartingPosition2 = Obj("PlayerStart2", t, Start2);
        // These offsets are added to the ring and hospital points. For example, Soldier_IN lands
        // at (3, 0, 36), Camera_IstPoint at (0, 8, 26) and Camera_LastPoint at (36, 8, 26).
        Vector3 side = new Vector3(3, 0, 0), high = new Vector3(0, 8, -10);
        level.Soldier_IN = Obj("Soldier_IN", t, Ring1 + side, false);
        level.Soldier_IN2 = Obj("Soldier_IN2", t, Ring2 + side, false);
        level.Soldier_Out = Obj("Soldier_Out", t, Dest1 + side, false);
        level.Soldier_Out2 = Obj("Soldier_Out2", t, Dest2 + side, false);
        level.Camera_IstPoint = Obj("Camera_IstPoint", t, Ring1 + high, false);
        level.Camera_IstPoint2 = Obj("Camera_IstPoint2", t, Ring2 + high, false);
        level.Camera_LastPoint = Obj("Camera_LastPoint", t, Dest1 + high, false);
        // The two army men start hidden at (-20, 0, 30) and (-20, 0, 33).
        level.ArmyManAsset = new[] { Obj("ArmyMan1", t, new Vector3(-20, 0, 30), false), Obj("ArmyMan2", t, new Vector3(-20, 0, 33), false) };
        level.firstPoint = Obj("FirstPoint", t, Ring1);
        level.lastPoint = Obj("LastPoint", t, Dest1);
        // The accident, the injured scene and the stretcher all sit at Ring1 - side, (-3, 0, 36).
        // This is the same spot as the InjuredCivilian that Task places 3 units west of Task1's
        // ring.
        level.tastFirstAccident = Obj("FirstAccident", t, Ring1 - side);
        level.injuredScene = Obj("InjuredScene", t, Ring1 - side);
        level.initialCivilian = Obj("InitialCivilian", level.injuredScene.transform);
        level.stretchreObj = Obj("Stretcher", t, Ring1 - side, false);
        // The grounded gun stays visible at (1, 0, 37), while the player's gun and shield start
        // hidden at the ring itself.
        level.groundedGun = Obj("GroundedGun", t, Ring1 + new Vector3(1, 0, 1));
        level.playerGun = Obj("PlayerGun", t, Ring1, false);
        level.sild = Obj("Shield", t, Ring1, false);
        return go;
    }

    /// <summary>A task: an inactive object holding the pick-up ring trigger.</summary>
    static GameObject Task(string name, Transform level, Vector3 at)
    {
        // The task starts hidden. Its ring trigger is a 6-unit cube at the task's own position, it
        // has no tag, and the civilian sits 3 units to the west.
        GameObject task = Obj(name, level, at, false);
        Trigger("YellowRing_Paint", task.transform, Vector3.zero, 6);
        Obj("InjuredCivilian", task.transform, new Vector3(-3, 0, 0));
        return task;
    }

    /// <summary>A hospital drop-off panel, hidden until the civilian is aboard; child 0 is the destination trigger.</summary>
    static GameObject Destination(string name, Transform level, Vector3 at)
    {
        GameObject panel = Obj(name, level, at, false);
        // Only the hospital trigger is tagged. It is created first so that it is child 0, and
        // inserting another child ahead of it would break that order.
        Trigger("HospitalTrigger", panel.transform, Vector3.zero, 6).tag = "FinalDestination";
        Obj("Hospital", panel.transform, new Vector3(0, 0, 8));
        return panel;
    }

    static RagdollPartScript RagdollPart(string name, Transform parent, Vector3 at)
    {
        // Each part is placed relative to its ragdoll root: Hips at height 1 and Spine at height
        // 1.6.
        GameObject part = Obj(name, parent, at);
        part.AddComponent<Rigidbody>();
        Box(part, new Vector3(0.5f, 0.5f, 0.5f), false);
        return part.AddComponent<RagdollPartScript>();
    }

    /// <summary>The gold store, closed; one price label for each of the integration manager's three packs.</summary>
    static GameObject BuildStore(Transform canvas)
    {
        // The store starts hidden. Its tween, created disabled, runs from y -720 to 0.
        GameObject go = Ui("Store", canvas, false);
        Store store = go.AddComponent<Store>();
        store.tweenPos = Tween(go, new Vector3(0, -720, 0), Vector3.zero);
        store.goldPrices = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            Button pack = Btn("GoldPack" + (i + 1), go.transform);
            // Pack i and its price label share index i; goldPrices[i] is a child of the GoldPack(i
            // + 1) button.
            store.goldPrices[i] = Label("GoldPrice" + (i + 1), pack.transform);
        }
        Btn("BackBtn", go.transform);
        return go;
    }

    /// <summary>The lucky-level bonus panel; on the level-complete screen it may unlock.</summary>
    static void BuildBonusPanel(GameObject go, bool levelClear)
    {
        GameStatePanel panel = go.AddComponent<GameStatePanel>();
        Transform t = go.transform;
        panel.isLevelClearState = levelClear;
        // Both bonus panels get the same five-entry luckyLevels array.
        panel.luckyLevels = new[] { 2, 5, 10, 15, 20 };
        panel.CoinSound = Clip("coins");
        panel.ref_BonusText = Label("BonusText", t);
        panel.ref_Bonus_btn = Btn("BonusBtn", t);
        // The bonus button starts non-interactable with the locker image as its child. The hand
        // pointer and the congrats panel start hidden.
        panel.ref_Bonus_btn.interactable = false;
        panel.ref_HandPointing = Pic("HandPointing", t, false).gameObject;
        panel.ref_Locker = Pic("Locker", panel.ref_Bonus_btn.transform);
        panel.ref_congratsPanel = Ui("CongratsPanel", t, false);
        panel.ref_bonusMsg = Label("BonusMsg", panel.ref_congratsPanel.transform);
        panel.ref_inventory = Pic("Reward", panel.ref_congratsPanel.transform);
        // The four reward sprites are used by index, so their order must stay as it is.
        panel.ref_inventorySprites = new[] { Spr("gold_100"), Spr("gold_150"), Spr("gold_200"), Spr("gold_chest") };
        Btn("OkBtn", panel.ref_congratsPanel.transform);
    }

    // ---------------------------------------------------------------- helpers

    static GameObject Obj(string name, Transform parent, Vector3 at = default, bool active = true)
    {
        // SetParent with worldPositionStays false makes at local to the parent; with no parent it
        // is a world position. The object is deactivated last, after it has been placed. at
        // defaults to zero.
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.localPosition = at;
        if (!active) go.SetActive(false);
        return go;
    }

    static GameObject Ui(string name, Transform parent, bool active = true)
    {
        // Passing RectTransform to the constructor is what lets the page and map code cast
        // transform to RectTransform. Ui sets no position.
        GameObject go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.SetParent(parent, false);
        if (!active) go.SetActive(false);
        return go;
    }

    static Text Label(string name, Transform parent, string text = "", bool active = true)
    {
        // The text defaults to "", which is why labels without a third argument start empty.
        Text label = Ui(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// The image goes on a fresh UI object that follows the same active rule as Ui.
    /// </summary>
    static Image Pic(string name, Transform parent, bool active = true) => Ui(name, parent, active).AddComponent<Image>();

    static Button Btn(string name, Transform parent, bool active = true)
    {
        // The Button shares its object with this Image, so GetComponent<Image>() on a button finds
        // it. The active flag applies to the object, so a hidden button is a hidden object.
        Image image = Pic(name, parent, active);
        return image.gameObject.AddComponent<Button>();
    }

    static TweenPosition Tween(GameObject go, Vector3 from, Vector3 to)
    {
        TweenPosition tween = go.AddComponent<TweenPosition>();
        tween.from = from;
        tween.to = to;
        // Every tween is created disabled, so none of them runs until it is enabled.
        tween.enabled = false;
        return tween;
    }

    static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    static GameObject Trigger(string name, Transform parent, Vector3 at, float size)
    {
        GameObject go = Obj(name, parent, at);
        // A single size builds a cube: size 6 means 6 x 6 x 6, reaching 3 units each way from the
        // centre.
        Box(go, new Vector3(size, size, size), true);
        return go;
    }

    static MeshRenderer Mesh(string name, Transform parent)
    {
        MeshRenderer mesh = Obj(name, parent).AddComponent<MeshRenderer>();
        // The material is named after the lowercased object name, so "Jetpack" gets "jetpack".
        mesh.material = Mat(name.ToLowerInvariant());
        return mesh;
    }

    /// <summary>
    /// Each sprite is a named 4 x 4 texture with its pivot at the centre and 100 pixels per unit,
    /// so every sprite is 0.04 units across and only its name tells it apart.
    /// </summary>
    static Sprite Spr(string name) => Sprite.Create(new Texture2D(4, 4) { name = name }, new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f), 100f);
    static Material Mat(string name) => new Material(name);
    static AudioClip Clip(string name) => new AudioClip(name);

    /// <summary>
    /// Mats numbers from 0, so Mats("car_paint", 4) yields car_paint_0 to car_paint_3.
    /// </summary>
    static Material[] Mats(string prefix, int count)
    {
        Material[] list = new Material[count];
        for (int i = 0; i < count; i++) list[i] = Mat(prefix + "_" + i);
        return list;
    }

    static AudioClip[] Clips(string prefix, int count)
    {
        AudioClip[] list = new AudioClip[count];
        // Clips numbers from 1, so Clips("shell_drop", 2) yields shell_drop_1 and shell_drop_2.
        for (int i = 0; i < count; i++) list[i] = Clip(prefix + "_" + (i + 1));
        return list;
    }

    // ---------------------------------------------------------------- the more-games feed

    static string feedUrl;

    /// <summary>
    /// example/moregames.xml names its screenshots as file://{dir}/...; the resolved copy goes to a temporary file
    /// (removed when the process ends) whose file:// url ReadData downloads.
    /// </summary>
    static string FeedUrl()
    {
        // The result is cached, so later MainMenu builds reuse the url without rewriting the file
        // or adding a second ProcessExit handler. Putting the process id in the file name gives
        // concurrent processes separate files. Every {dir} is replaced with the absolute FullName
        // of the example folder.
        if (feedUrl != null) return feedUrl;
        string dir = ExampleDirectory();
        string path = Path.Combine(Path.GetTempPath(), "moregames-" + System.Environment.ProcessId + ".xml");
        File.WriteAllText(path, File.ReadAllText(Path.Combine(dir, "moregames.xml")).Replace("{dir}", dir));
        System.AppDomain.CurrentDomain.ProcessExit += (s, e) => File.Delete(path);
        return feedUrl = "file://" + path;
    }

    /// <summary>The example/ folder: looked for above the program's own folder, then above the current one.</summary>
    static string ExampleDirectory()
    {
        // The search checks the program's folder and each of its ancestors, then the current
        // folder and each of its ancestors, and returns the first example folder that holds
        // moregames.xml. If the program runs two levels below the folder containing example, the
        // third candidate matches.
        foreach (string start in new[] { System.AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
            for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
            {
                string candidate = Path.Combine(d.FullName, "example");
                if (File.Exists(Path.Combine(candidate, "moregames.xml"))) return candidate;
            }
        // This is reached only when neither walk finds the file, and the message names the
        // program's folder.
        throw new FileNotFoundException("example/moregames.xml not found above " + System.AppContext.BaseDirectory);
    }
}
