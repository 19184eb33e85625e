/*
 * Builds the main menu: a camera, looping music, a background with ResolutionFixer, and a MainMenu
 * script wired to the two mode buttons, the music, sound and vibrate toggles, the achievements and
 * how-to-play buttons, two dialogs, the exit confirmation and the personal-best banner. It also
 * prepares effect prefabs for MainMenu, fills a spawner with nine falling-block prefabs and places
 * the mascot. Panels meant to appear later are built inactive.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>Scene 0, the main menu, as ../shared/scenes.md lays it out.</summary>
static class MenuScene
{
    public static void Create()
    {
        Build.Camera("Main Camera");

        GameObject music = Build.Make("Audio Source");
        var source = music.With<AudioSource>();
        source.clip = Build.Clip("music");
        source.loop = true;
        source.playOnAwake = true;
        music.With<MusicController>();

        Transform canvas = Build.Canvas().transform;
        GameObject background = Build.Make("Background").At(0, 0, 10);
        background.Sprite(Build.Sprite("Background", 10));
        var fixer = background.With<ResolutionFixer>();
        fixer.WorkingXorRatio = 9;
        fixer.WorkingYorRatio = 16;
        fixer.ChangeX = true;

        var menu = Build.Make("MainMenu").With<MainMenu>();
        menu.NewGame = Build.Image("NewGame", canvas);
        menu.NewGameUnder = Build.Image("NewGameUnder", canvas);
        menu.LazyMode = Build.Image("LazyMode", canvas);
        menu.LazyModeUnder = Build.Image("LazyModeUnder", canvas);
        // The images' own objects are the buttons; lazy mode starts non-interactable, which
        // Program's screen listing shows as locked.
        Build.Button(menu.NewGame.gameObject, menu.AgainstTheClockMode);
        menu.LazyModeButton = Build.Button(menu.LazyMode.gameObject, menu.NormalGame);
        menu.LazyModeButton.interactable = false;
        Caption("against_the_clock", menu.NewGame.transform);
        Caption("lazy_mode", menu.LazyMode.transform);

        // Each toggle is a button with its on and off images as children, and both images are
        // active when built.
        Transform musicButton = Build.Button("Music", canvas, menu.swapButtonsMusic).transform;
        menu.MusicOnImage = Build.Image("MusicOn", musicButton);
        menu.MusicOffImage = Build.Image("MusicOff", musicButton);
        Transform soundButton = Build.Button("Sound", canvas, menu.swapButtonsSound).transform;
        menu.SoundOnImage = Build.Image("SoundOn", soundButton);
        menu.SoundOffImage = Build.Image("SoundOff", soundButton);
        Transform vibrateButton = Build.Button("Vibrate", canvas, menu.swapButtonsVibrate).transform;
        menu.VibrateOnImage = Build.Image("VibrateOn", vibrateButton);
        menu.VibrateOffImage = Build.Image("VibrateOff", vibrateButton);
        // Caption uses the key as the object's name, so achievements and how_to_play become text
        // objects under their buttons.
        Caption("achievements", Build.Button("Achievements", canvas, menu.Achievements).transform);
        Caption("how_to_play", Build.Button("HowToPlay", canvas, menu.HowToPlay).transform);

        menu.dialog1 = Dialog("dialog1", canvas);
        menu.dialog2 = Dialog("dialog2", canvas);
        menu.ConfirmExit = Build.Image("ConfirmExit", canvas, active: false);
        Caption("exit_question", menu.ConfirmExit.transform);
        Build.Button("ExitYes", menu.ConfirmExit.transform, menu.Exit);
        Build.Button("ExitNo", menu.ConfirmExit.transform, menu.ExitNo);
        menu.PersonalBest = Build.Image("PersonalBest", canvas, active: false);
        menu.PersonalBest.gameObject.With<ShowEffect>();
        menu.PersonalBestTxt = Build.Text("PersonalBestTxt", menu.PersonalBest.transform);

        GameObject blockGet = Build.Prefab("BlockGet");
        blockGet.Sprite(Build.Sprite("BlockGet", 1.4f));
        menu.blockGet = blockGet.With<BlockGet>();
        menu.explosion = Build.Prefab("Explosion");
        menu.explosion.With<DestroyParticles>();
        // The particles prefab is parented under the explosion so that GetChild(0) below finds it;
        // this relies on the explosion having no children before.
        Build.Prefab("Particles").transform.SetParent(menu.explosion.transform);
        menu.explosion.transform.GetChild(0).gameObject.With<ParticleSystem>();
        menu.FlyingNumbers = Build.Prefab("FlyingNumbers");
        menu.FlyingNumbers.With<Text>();
        menu.FlyingPoints = Build.Prefab("FlyingPoints");
        // Same pattern: Points becomes the first child of FlyingPoints and gets the GUIText.
        Build.Prefab("Points").transform.SetParent(menu.FlyingPoints.transform);
        menu.FlyingPoints.transform.GetChild(0).gameObject.With<GUIText>();

        // The spawner sits at y 7, above the view's top edge at 5, with 1 to 4 seconds and x -3 to
        // 3 as its random ranges.
        var spawner = Build.Make("SpawnerAnime").At(0, 7).With<SpawnerAnime>();
        spawner.randowmSecondsFrom = 1;
        spawner.randowmSecondsTo = 4;
        spawner.randowmXFrom = -3;
        spawner.randowmXTo = 3;
        spawner.bloxAnime = new BloxAnime[9];
        for (int i = 0; i < 9; i++)
        {
            // The prefabs BloxAnime0 to BloxAnime8 each get physics, a trail, a sprite loaded by
            // name and a scale range of 10 to 30.
            GameObject blox = Build.Prefab("BloxAnime" + i);
            blox.With<Rigidbody2D>();
            blox.With<ConstantForce2D>();
            blox.With<TrailRenderer>();
            blox.Sprite(Build.Sprite("BloxAnime" + i));
            spawner.bloxAnime[i] = blox.With<BloxAnime>();
            spawner.bloxAnime[i].randomScaleFrom = 10;
            spawner.bloxAnime[i].randomScaleTo = 30;
        }

        GameObject mascot = Build.Make("Bloxy").At(-1.5f, -3);
        mascot.Sprite(Build.Sprite("Bloxy"));
        mascot.With<SpeechBubble>().mat = Build.Material("SpeechBubble");
    }

    static void Caption(string key, Transform parent)
    {
        Build.Text(key, parent).gameObject.With<TranslateText>();
    }

    static Image Dialog(string name, Transform canvas)
    {
        Image dialog = Build.Image(name, canvas, active: false);
        // A y of -1400 canvas units is -1400 × 0.00390625 ≈ -5.47 world units, just below the
        // view's bottom edge at -5.
        dialog.gameObject.At(0, -1400);
        ((RectTransform)dialog.transform).sizeDelta = new Vector2(900, 300);
        MoveTo move = dialog.gameObject.With<MoveTo>();
        move.seconds = 0.5f;
        return dialog;
    }
}
