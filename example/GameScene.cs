/*
 * Builds the game screen in one pass: a camera with PerfectPixel, the canvas, helper objects with
 * one script each, audio, HUD texts, the boost meter, world-space sprites, a 4 by 11 grid of block
 * cells and four power-up slots, then the tutorial, pause and game-over overlays. DrawTexure is
 * created before the grid and the overlays so their parts can be assigned to it as they are built.
 * The overlays come last because the tutorial needs the time and level texts and the meter made
 * earlier; each overlay starts inactive.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>Scene 1, the game, as ../shared/scenes.md lays it out.</summary>
static class GameScene
{
    /// <summary>
    /// Canvas x of the four block columns, 252 units apart: -452.5 + 252 = -200.5, and so on up to
    /// 303.5.
    /// </summary>
    static readonly float[] Columns = { -452.5f, -200.5f, 51.5f, 303.5f };
    /// <summary>
    /// The order here is the index each sprite gets in DrawTexure.sprites below.
    /// </summary>
    static readonly string[] SpriteNames =
    {
        "blue", "bomb", "boost", "get", "lock", "multi", "neutral", "overclock", "paint", "red", "slow",
        "slowTimer", "bombTimer", "multiTimer", "lockTimer"
    };
    /// <summary>
    /// Each name must match a public field of OnBoardingController, which Tutorial sets by
    /// reflection; an unknown name makes GetField return null and the SetValue call throw a
    /// NullReferenceException.
    /// </summary>
    static readonly string[] TipPanels =
    {
        "Welcome", "BoostMeter", "Swipe", "Powers", "Red", "Timer", "Level", "Slow", "Bomb", "Boost", "Multi",
        "Lock", "Paint", "Get", "OverClock", "FullSlots", "Emergency", "Advance", "Expert"
    };

    public static void Create()
    {
        Build.Camera("GameObjectsCamera").gameObject.With<PerfectPixel>();
        Canvas canvas = Build.Canvas();
        Transform ui = canvas.transform;

        Build.Make("UserPrefs").With<UserPrefs>();
        Build.Make("TimeUtils").With<TimeUtils>();
        Build.Make("AchievementsData").With<AchievementsData>();
        Build.Make("Grid").With<Grid>();

        GameObject sounds = Build.Make("AudioController");
        sounds.With<AudioSource>();
        var audio = sounds.With<AudioController>();
        // Fill runs after AudioController is added and gives each of its unset public fields an
        // asset or object named after the field, for example clips loaded from Sounds.
        Build.Fill(audio, sounds.transform);
        var music = Build.Make("Music").With<AudioSource>();
        music.clip = Build.Clip("game music");
        music.loop = true;

        // Positions are canvas units around the centre: the top row at y 1150 and Message_Down at
        // -1150 mirror each other, both about 4.49 world units from the middle.
        Text score = Hud("Score", ui, -300, 1150);
        Hud("BlueBloxText", ui, 0, 1150);
        Transform levelParent = Build.Ui("LevelPanel", ui).At(300, 1150).transform;
        Text level = Hud("Level", levelParent, 0, 0);
        Text multiplier = Hud("MultiPlier", ui, -400, 1000);
        Text messageDown = Hud("Message_Down", ui, 0, -1150);
        Text time = Hud("Time", ui, 0, 1050);

        for (int i = 1; i <= 3; i++)
        {
            Image warn = Build.Image("warn" + i, ui);
            // The markers warn1 to warn3 land at x 250, 350 and 450 (150 + 100 × i), and each is
            // given both the empty and the full warning sprite.
            warn.gameObject.At(150 + 100 * i, 1000);
            var marker = warn.gameObject.With<WarningsControler>();
            marker.warnEmpty = Build.Sprite("warnEmpty");
            marker.warn = Build.Sprite("warn");
        }

        var meter = Build.Make("BoostMeter").With<BoostMeter>();
        meter.boostImage = new Texture2D(10, 100) { name = "boost" };
        meter.boost = Build.Image("boost", ui).gameObject.At(500, 0);
        meter.boostEmpty = Build.Image("boostEmpty", ui).gameObject.At(500, 0);
        // The loaded sprites are replaced by 10 by 100 pixel sprites at 100 pixels per unit (0.1
        // by 1 world units) named after their objects, so Program's screen listing shows no
        // separate sprite name for them.
        foreach (GameObject bar in new[] { meter.boost, meter.boostEmpty })
            bar.GetComponent<Image>().sprite = Sprite.Create(new Texture2D(10, 100) { name = bar.name }, new Rect(0, 0, 10, 100), new Vector2(0.5f, 0.5f), 100);

        // These objects are in world space, not under the canvas: the background sits behind at z
        // 10 with a 10-unit sprite, and the trophy at y 4.6 is near the top edge of the
        // 10-unit-tall view.
        Build.Make("Background").At(0, 0, 10).Sprite(Build.Sprite("Background", 10)).gameObject.With<ColorControler>();
        Build.Make("Trophy").At(-2, 4.6f).Sprite(Build.Sprite("Trophy")).gameObject.With<TrophyControler>();
        Build.Make("Pointer").At(2.3f, -4).Sprite(Build.Sprite("Pointer")).gameObject.With<PointerControler>();
        Image soundIcon = Build.Image("Sound", ui);
        var soundButton = soundIcon.gameObject.With<ButtonControler>();
        soundButton.mute = Build.Sprite("mute");
        soundButton.unMute = Build.Sprite("unMute");
        Build.Button(soundIcon.gameObject, soundButton.swapButtons);

        var panel = Build.Ui("MessagePanel", ui).With<MovingMessageController>();
        panel.movingMessage = Build.Ui("MovingMessage", panel.transform);
        panel.movingMessage.With<Rigidbody2D>();
        // The moving message gets a body and an upward constant force of 10, matching the yForce
        // handed to the controller.
        panel.movingMessage.With<ConstantForce2D>().force = new Vector2(0, 10);
        panel.yForce = 10;
        panel.timeToShow = 2;

        var draw = Build.Make("DrawTexure").With<DrawTexure>();
        Build.Button("Pause", ui, draw.Pause);
        draw.sprites = new Sprite[SpriteNames.Length];
        for (int i = 0; i < SpriteNames.Length; i++) draw.sprites[i] = Build.Sprite(SpriteNames[i], 1.4f);
        draw.audioCtrl = audio;
        draw.musicCtrl = music;
        draw.movingDownMessages = messageDown.gameObject;
        draw.Timer = time;
        draw.Multiplier = multiplier;
        draw.canvas = canvas;
        // Sized for the 4 × 11 = 44 cells made below.
        draw.blox = new Group[44];
        draw.flyingNumberFont = Build.Font("flying numbers");

        for (int c = 1; c <= 4; c++)
            for (int r = 0; r <= 10; r++)
            {
                // Cells run from Block1_0 to Block4_10; Block1_0 sits at (-452.5, 1371), and row
                // 10 sits at 1371 - 2520 = -1149, so rows are 252 canvas units apart.
                GameObject cell = Build.Make("Block" + c + "_" + r, ui).At(Columns[c - 1], 1371 - 252 * r);
                cell.tag = "Block";
                // This scale replaces the 1 that Make set under the canvas: 100 × 0.00390625 gives
                // a world scale of 0.390625, so the 1.4-unit cell sprite spans about 0.55 world
                // units.
                cell.transform.localScale = new Vector3(100, 100, 100);
                cell.Sprite(Build.Sprite("cell", 1.4f));
                // The collider also makes each cell a target for Program's tap command, which
                // finds objects by their BoxCollider2D.
                cell.With<BoxCollider2D>();
                cell.With<Rigidbody2D>();
                cell.With<Group>();
                cell.With<GroupControler>();
            }

        PowerSlots();
        for (int i = 1; i <= 5; i++)
        {
            // Five rings, PowerStarted1 to PowerStarted5, sit at x -270, -90, 90, 270 and 450
            // (-450 + 180 × i) and y -1000; Fill completes each progress bar's unset fields.
            GameObject ring = Build.Ui("PowerStarted" + i, ui).At(-450 + 180 * i, -1000);
            Build.Fill(ring.With<CircularProgressBar>(), ring.transform);
        }

        draw.Tutorial = Tutorial(ui, time.gameObject, level.gameObject, levelParent.gameObject, meter);
        draw.PauseGameScreen = PauseScreen(ui, draw);
        draw.GameOverScreen = GameOverScreen(ui, draw);
    }

    static Text Hud(string name, Transform parent, float x, float y)
    {
        Text text = Build.Text(name, parent);
        text.gameObject.At(x, y);
        text.gameObject.With<MessageControler>().message = text;
        return text;
    }

    /// <summary>Four slots at world x 2.3: a spawner each, with the empty-slot and power-up prefabs,
    /// and the EmptySlot object that marks the slot used.</summary>
    static void PowerSlots()
    {
        // Build.Prefab returns the loaded asset itself, so the components added here go onto the
        // prefabs the spawners receive.
        GameObject empty = Build.Prefab("EmptySlot");
        empty.Sprite(Build.Sprite("EmptySlot", 1.2f));
        // The empty-slot prefab's collider starts disabled, so Program's tap command skips it; the
        // power-up prefab keeps a 1.2 by 1.2 collider.
        empty.With<BoxCollider2D>().enabled = false;
        var emptyPower = empty.With<PowerUps>();
        GameObject power = Build.Prefab("PowerUp");
        power.tag = "PowerUp";
        power.Sprite(Build.Sprite("PowerUp", 1.4f));
        power.With<BoxCollider2D>().size = new Vector2(1.2f, 1.2f);
        var powerUp = power.With<PowerUps>();
        for (int i = 0; i < 4; i++)
        {
            // Slots stack downward 1.2 units apart, matching the 1.2-unit empty-slot sprite: y
            // 3.3, 2.1, 0.9 and -0.3.
            float y = 3.3f - 1.2f * i;
            var spawner = Build.Make("SpawnerPowerUps" + i).At(2.3f, y).With<SpawnerPowerUps>();
            spawner.powerUps = new[] { emptyPower, powerUp };
            GameObject slot = Build.Make("EmptySlot" + i).At(2.3f, y);
            // Each marker is tagged with its own name, EmptySlot0 to EmptySlot3, and records its
            // index in slot.
            slot.tag = slot.name;
            slot.With<PowerUps>().slot = i;
        }
    }

    static Image Tutorial(Transform ui, GameObject time, GameObject level, GameObject levelParent, BoostMeter meter)
    {
        Image tutorial = Build.Image("Tutorial", ui, active: false);
        var tips = tutorial.gameObject.With<OnBoardingController>();
        tutorial.gameObject.With<ImageControler>();
        foreach (string name in TipPanels)
        {
            GameObject tip = Build.Image(name, tutorial.transform, active: false).gameObject;
            typeof(OnBoardingController).GetField(name).SetValue(tips, tip);
        }
        // Relies on Swipe having been set by the loop above from TipPanels.
        tips.Swipe.With<ReturnToOriginalPosition>();
        tips.menuPad = Build.Image("menuPad", tutorial.transform);
        tips.timePointer = Build.Image("timePointer", tutorial.transform, active: false).gameObject;
        tips.levelPointer = Build.Image("levelPointer", tutorial.transform, active: false).gameObject;
        tips.timeDefault = time;
        tips.levelDefault = level;
        tips.levelParent = levelParent;
        Build.Button("Ok", tutorial.transform, tips.Ok);
        Build.Button("Skip", tutorial.transform, tips.Skip);

        // The balloon tutorial shows inside the tutorial overlay.
        GameObject balloons = Build.Ui("TipsControler", tutorial.transform);
        var tipsControler = balloons.With<TipsControler>();
        tipsControler.boostMeter = meter;
        tipsControler.timeDefault = time;
        tipsControler.levelDefault = level;
        tipsControler.NextButton = Build.Button("TutorialOK", balloons.transform, tipsControler.TutorialOK);
        tipsControler.OKButton = Build.Button("TutorialOK", balloons.transform, tipsControler.TutorialOK, active: false);
        tipsControler.SkipButton = Build.Button("TutorialSkipAll", balloons.transform, tipsControler.TutorialSkipAll);
        for (int i = 1; i <= 8; i++)
        {
            // Ballon1 to Ballon8 each get a body and a constant force, and only Ballon1 starts
            // active.
            GameObject balloon = Build.Image("Ballon" + i, balloons.transform, active: i == 1).gameObject;
            balloon.With<Rigidbody2D>();
            balloon.With<ConstantForce2D>();
            typeof(TipsControler).GetField(balloon.name).SetValue(tipsControler, balloon);
        }
        foreach (string hidden in new[] { "Ballon", "Wall_Right_Bloxy", "boostPointer", "timePointer", "levelPointer", "redbloxPointer", "powerSlots" })
        {
            GameObject made = Build.Image(hidden, balloons.transform, active: false).gameObject;
            var field = typeof(TipsControler).GetField(hidden);
            // The field's type decides what is stored: the Image component for Image fields, the
            // GameObject otherwise.
            field.SetValue(tipsControler, field.FieldType == typeof(Image) ? made.GetComponent<Image>() : (object)made);
        }
        tipsControler.boostPad = Build.Image("boostPad", balloons.transform).gameObject;
        // Fill runs last because it skips fields that are already set, so it supplies only what
        // the assignments above left empty.
        Build.Fill(tipsControler, balloons.transform);
        return tutorial;
    }

    static Image PauseScreen(Transform ui, DrawTexure draw)
    {
        Image screen = Build.Image("PauseGameScreen", ui, active: false);
        var confirm = screen.gameObject.With<ConfirmControler>();
        confirm.pauseBackground = Build.Image("PauseBackground", screen.transform);
        confirm.pauseBackground.gameObject.With<ColorLerpImageController>();
        // The Buttons container is itself a Button, stored as buttonConfirm, and it holds Resume,
        // Restart and Menu, which call DrawTexure.
        confirm.buttonConfirm = Build.Ui("Buttons", screen.transform).With<Button>();
        Build.Button("Resume", confirm.buttonConfirm.transform, draw.ResumeGame);
        Build.Button("Restart", confirm.buttonConfirm.transform, draw.RestartGame);
        Build.Button("Menu", confirm.buttonConfirm.transform, draw.BackToMenu);
        confirm.confirmRestart = Build.Image("ConfirmRestart", screen.transform, active: false);
        Build.Button("RestartYes", confirm.confirmRestart.transform, confirm.restartYes);
        Build.Button("RestartNo", confirm.confirmRestart.transform, confirm.restartNo);
        confirm.confirmExit = Build.Image("ConfirmMenu", screen.transform, active: false);
        Build.Button("ExitYes", confirm.confirmExit.transform, confirm.exitYes);
        Build.Button("ExitNo", confirm.confirmExit.transform, confirm.exitNo);
        return screen;
    }

    static Image GameOverScreen(Transform ui, DrawTexure draw)
    {
        Image screen = Build.Image("GameOverScreen", ui, active: false);
        screen.gameObject.With<GameOverColorController>();
        Build.Text("GameOverText", screen.transform, "Game Over").gameObject.With<GameOverText>();
        draw.gameOverSummary = Summary("Summary", screen.transform, false);
        draw.gameOverSummaryNewRecord = Summary("SummaryNewRecord", screen.transform, true);
        Build.Button("Restart", screen.transform, draw.RestartGame);
        Build.Button("Menu", screen.transform, draw.BackToMenu);
        return screen;
    }

    static GameOverScreenController Summary(string name, Transform parent, bool record)
    {
        GameObject summary = Build.Ui(name, parent, active: false);
        var controller = summary.With<GameOverScreenController>();
        controller.Confeti = Build.Image("Confeti", summary.transform, active: false).gameObject;
        // The new-record variant hides Score at the start and gives Confeti a ShowEffect.
        controller.Score = Build.Text("Score", summary.transform, active: !record);
        if (record) controller.Confeti.With<ShowEffect>();
        controller.NoTime = Build.Text("NoTime", summary.transform, "Out of time");
        controller.NoBoost = Build.Image("NoBoost", summary.transform);
        controller.NoLives = Build.Image("NoLives", summary.transform);
        // Alpha 0 keeps these three out of Program's screen listing, which skips texts and images
        // with zero alpha.
        controller.NoTime.color = controller.NoBoost.color = controller.NoLives.color = new Color(1, 1, 1, 0);
        Build.Fill(controller, summary.transform);
        return controller;
    }
}
