// The console host: it does the engine's part. It builds the game's two scenes from the classes of src/,
// wired as the scene files would hold them, loads "MainMenu" and plays the commands typed on its input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {

    /// <summary>
    /// Runs Start, then one command per input line until input ends or Application.Quit sets
    /// Engine.quit. A command that throws only prints its message, and the loop goes on with the
    /// next line.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line.Trim());
            }
            catch (Exception e)
            {
                // Start and Update are called through MethodInfo.Invoke, which wraps a thrown
                // exception in a TargetInvocationException. The inner exception carries the real
                // message, so it is preferred when present.
                Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
            }
        }
    }

    public static void Start()
    {
        // Each scene name maps to a builder that Engine.Frame calls after clearing every object.
        // Without an entry, a load of that name leaves the scene empty.
        Engine.scenes["MainMenu"] = BuildMainMenu;
        Engine.scenes["abc"] = BuildMission;
        // LoadScene only records the name. The first Frame builds the menu at its end and calls
        // Start on the new behaviours. The second Frame gives them their first Update, so the
        // first screen printed already reflects both.
        SceneManager.LoadScene("MainMenu");
        Engine.Frame();
        Engine.Frame();
        PrintScreen();
    }

    /// <summary>
    /// Runs one command: click NAME, key NAME, wait SECONDS, aim NAME or show NAME; then at least one
    /// frame, and prints the screen.
    /// </summary>
    public static void Run(string line)
    {
        // The line splits at its first space only, so a name may hold spaces: "wait 2.9" gives
        // "wait" and "2.9". An empty line gives a single empty word and falls to the help text.
        string[] words = line.Split(new[] { ' ' }, 2);
        string name = words.Length > 1 ? words[1] : "";
        int frames = 1;
        // The lookup covers inactive objects too, and the first object in creation order wins when
        // names repeat. Retry and Home exist in three dialogs each.
        GameObject target = Engine.objects.FirstOrDefault(o => o.name == name);
        switch (words[0])
        {
            case "click":
                // Engine.All lists only active objects. A duplicate name such as Retry therefore
                // resolves to the first one that is on screen, not the first one created.
                Button button = Engine.All<Button>().FirstOrDefault(b => b.gameObject.name == name);
                if (button == null)
                    Console.WriteLine("No button " + name + " on screen");
                else if (!button.interactable)
                    Console.WriteLine(name + " is not interactable");
                else
                    button.onClick.Invoke();
                break;
            case "key":
                // The key reads as down during exactly one frame. It is then moved to up for the
                // first frame of the loop below and cleared after it. GetKeyDown and GetKeyUp each
                // see it once.
                Input.down = (KeyCode)Enum.Parse(typeof(KeyCode), name);
                Engine.Frame();
                Input.up = Input.down;
                Input.down = null;
                break;
            case "wait":
                // Seconds become frames of Engine.step (0.02 s), rounded, with at least one. "wait
                // 2.9" runs 145 frames, "wait 0.1" runs 5, and "wait 0.001" still runs 1. Frames
                // are counted, so with Time.timeScale at 0 the frames run but game time does not
                // advance.
                frames = Math.Max(1, (int)Math.Round(float.Parse(name) / Engine.step));
                break;
            case "aim":
                if (target == null || !target.activeInHierarchy)
                    Console.WriteLine("No object " + name + " on screen");
                else
                    GameObject.Find("Player").transform.LookAt(target.transform);
                break;
            case "show":
                if (target == null)
                {
                    Console.WriteLine("No object " + name);
                    break;
                }
                Camera camera = target.GetComponent<Camera>();
                // Show works on inactive objects too. It prints the world position (the parents'
                // positions plus localPosition), and adds the field of view only for an object
                // with a Camera.
                Console.WriteLine(name + (target.activeInHierarchy ? " active" : " inactive") + ", position " + target.transform.position
                    + ", rotation " + target.transform.eulerAngles + ", scale " + target.transform.localScale
                    + (camera != null ? ", field of view " + camera.fieldOfView : ""));
                break;
            default:
                Console.WriteLine("Commands: click NAME, key NAME, wait SECONDS, aim NAME, show NAME");
                break;
        }
        // Every command, even an unknown one, runs at least one frame. Clicks made above then show
        // their effects from Update and from due coroutines before the screen is printed.
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
        Input.up = null;
        PrintScreen();
    }

    /// <summary>
    /// Active objects are listed in creation order. An object with a Button prints as a button even
    /// if it also has a Text. An Image-only object prints its width only when its x scale differs
    /// from 1.
    /// </summary>
    static void PrintScreen()
    {
        Console.WriteLine("[" + SceneManager.GetActiveScene().name + "]");
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            Button button = o.GetComponent<Button>();
            Text text = o.GetComponent<Text>();
            Image image = o.GetComponent<Image>();
            if (button != null)
                Console.WriteLine("  button " + o.name + (button.interactable ? "" : " (disabled)")
                    + (image != null && image.overrideSprite != null ? " [" + image.overrideSprite.name + "]" : ""));
            else if (text != null)
                Console.WriteLine("  text " + o.name + ": " + text.text);
            else if (image != null)
                Console.WriteLine("  image " + o.name + (o.transform.localScale.x != 1f ? " width " + o.transform.localScale.x : ""));
        }
    }

    /// <summary>
    /// The new GameObject registers itself in Engine.objects. Its position is relative to the
    /// parent, so a child at y 1.5 under an enemy at y 0 sits at world y 1.5.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject o = new GameObject(name);
        o.transform.parent = parent == null ? null : parent.transform;
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    static Text Label(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    static Button Btn(string name, GameObject parent, Action click)
    {
        Button button = Obj(name, parent).AddComponent<Button>();
        button.onClick.AddListener(click);
        return button;
    }

    /// <summary>
    /// The object is created inactive, so its children are off screen. Its behaviours get no Start
    /// or Update until something activates it.
    /// </summary>
    static GameObject Hidden(string name)
    {
        GameObject o = Obj(name, null);
        o.SetActive(false);
        return o;
    }

    /// <summary>The game-over and win dialogs: kills, headshots and cash texts, Retry and Home.</summary>
    static GameObject EndDialog(string name, PlayerHealthManager health, out Text kills, out Text headshots, out Text cash)
    {
        GameObject dialog = Obj(name, null);
        Btn("Retry", dialog, health.clickRetryGameOver);
        Btn("Home", dialog, health.clickHomeGameOver);
        kills = Label("Kills", dialog);
        headshots = Label("Headshots", dialog);
        cash = Label("Cash", dialog);
        return dialog;
    }

    /// <summary>
    /// Objects are created in the order the screen lists them: the main dialog's buttons first,
    /// then the three hidden dialogs.
    /// </summary>
    static void BuildMainMenu()
    {
        GameObject menuObject = Obj("StartMainMenu", null);
        menuObject.AddComponent<AudioSource>();
        StartMainMenu menu = menuObject.AddComponent<StartMainMenu>();
        menu.Shootsound = new AudioClip { name = "Shoot" };
        menu.Reloadsound = new AudioClip { name = "Reload" };
        GameObject main = menu.MainMenuDialogue = Obj("MainMenuDialogue", null);
        Btn("Play", main, menu.clickPlay);
        Btn("More", main, menu.clickMore);
        Btn("Share", main, menu.clickShare);
        Btn("Rate", main, menu.clickRate);
        menu.soundOnBtn = Btn("SoundOn", main, menu.OnSoundOn).gameObject;
        menu.soundOffBtn = Btn("SoundOff", main, menu.OnSoundOff).gameObject;
        // Only SoundOn is visible at first. Both sound buttons stay children of the main dialog.
        menu.soundOffBtn.SetActive(false);
        menu.FreeCashbutton = Btn("FreeCash", main, menu.clickFreeCash);
        menu.score = Label("Score", main);
        MultipleINCP promotion = main.AddComponent<MultipleINCP>();
        promotion.btnIAP = Btn("Promotion", main, promotion.InAppPromotion);
        promotion.btnIAP.gameObject.AddComponent<Image>();
        promotion.gameIcons = new Sprite[3];
        promotion.gameLinks = new string[3];
        // Icons and links are matched by index: GameIcon1 goes with the link ending in game1, and
        // so on. The promotion test relies on that digit matching.
        for (int i = 0; i < 3; i++)
        {
            promotion.gameIcons[i] = new Sprite { name = "GameIcon" + (i + 1) };
            promotion.gameLinks[i] = "https://play.google.com/store/apps/details?id=com.example.game" + (i + 1);
        }
        menu.exitDialogue = Hidden("ExitDialogue");
        Btn("Yes", menu.exitDialogue, menu.clickYes);
        Btn("No", menu.exitDialogue, menu.clickNo);
        menu.LevelSelection = Hidden("LevelSelection");
        Btn("Level", menu.LevelSelection, menu.clickLevel);
        Btn("Back", menu.LevelSelection, menu.clickBack);
        menu.LoadingScreen = Hidden("LoadingScreen");
        GeneratingRandomtips tips = menu.LoadingScreen.AddComponent<GeneratingRandomtips>();
        tips.info = Label("Tip", menu.LoadingScreen);
        tips.tips = new[] { "Aim for the head: a headshot kills at once.", "Two body shots take an enemy down.",
            "Zoom in to hit the far ones.", "The enemies take cover once you fire.", "Buy health with 100 cash.",
            "The helicopter brings the final wave." };
    }

    static void BuildMission()
    {
        GameObject hud = Obj("HUD", null);
        // The Player carries the Camera, the Gun and the GunHanddle at height 1.5, the same height
        // as every enemy head. A shot aimed straight at a head therefore has pitch 0.
        GameObject player = Obj("Player", null, 0f, 1.5f, 0f);
        player.AddComponent<Camera>();
        Gun gun = player.AddComponent<Gun>();
        GunHanddle gunHanddle = player.AddComponent<GunHanddle>();

        PlayerHealthManager health = Obj("PlayerHealthManager", null).AddComponent<PlayerHealthManager>();
        health.MissionDialogue = hud;
        health.gunzooming = gun;
        health.gun = gunHanddle;
        health.HealthBar = Obj("HealthBar", hud);
        health.HealthBar.AddComponent<Image>();

        GameObject waveManager = Obj("WaveSequenceManager", null);
        waveManager.AddComponent<AudioSource>();
        GameStart game = waveManager.AddComponent<GameStart>();
        game.radio = new AudioClip { name = "Radio" };
        game.waveChanger = new AudioClip { name = "WaveChanger" };
        game.wavenumber = Label("Wave", hud);
        game.enemyNumber = Label("Enemies", hud);
        game.newWaveImage = Obj("NewWave", hud);
        game.newWaveImage.AddComponent<Image>();
        game.finalWaveImage = Obj("FinalWave", hud);
        game.finalWaveImage.AddComponent<Image>();

        // The enemies stand in a row out in the valley, each with its cover point nearer the player.
        int[] sizes = { 3, 3, 4, 3, 4, 5, 5 };
        // The sizes add up to 27 enemies, numbered Enemy1 to Enemy27 across the seven waves. Each
        // enemy is a child of its wave object.
        GameObject[] waves = new GameObject[7];
        int n = 0;
        for (int w = 0; w < 7; w++)
        {
            waves[w] = Obj("Wave" + (w + 1), null);
            for (int k = 0; k < sizes[w]; k++)
            {
                n++;
                // For k from 0 to 4, x runs -20, -10, 0, 10, 20. Enemies stand at z 80 and their
                // cover points at z 40, on the same x.
                GameObject enemy = Obj("Enemy" + n, waves[w], 10f * k - 20f, 0f, 80f);
                enemy.AddComponent<SphereCollider>().radius = 1f;
                enemy.AddComponent<DamageManager>();
                iMove move = enemy.AddComponent<iMove>();
                // The cover point is a sibling under the wave, not a child of the enemy. Its world
                // position stays fixed while the enemy moves toward it; as a child it would move
                // along with the enemy.
                move.coverPoint = Obj("Enemy" + n + "Cover", waves[w], 10f * k - 20f, 0f, 40f).transform;
                move.player = health;
                enemy.AddComponent<LookingAt>().target = player.transform;
                // The head sphere (radius 0.5, centre 1.5 up) clears the body sphere (radius 1,
                // top at y 1.0). A level shot at head height hits only the head, whose
                // DamageManager is found through GetComponentInParent.
                GameObject head = Obj("Enemy" + n + "Head", enemy, 0f, 1.5f, 0f);
                head.tag = "Head";
                head.AddComponent<SphereCollider>();
            }
        }
        game.Wave1 = waves[0];
        game.Wave2 = waves[1];
        game.Wave3 = waves[2];
        game.Wave4 = waves[3];
        game.Wave5 = waves[4];
        game.Wave6 = waves[5];
        game.Wave7 = waves[6];

        OpeningDoor doors = Obj("Doors", null, 0f, 0f, 20f).AddComponent<OpeningDoor>();
        doors.leftDoor = Obj("LeftDoor", doors.gameObject, -2f, 0f, 0f).transform;
        doors.rightDoor = Obj("RightDoor", doors.gameObject, 2f, 0f, 0f).transform;
        game.FinalHeli = Obj("FinalHeli", null, 0f, 30f, 100f);
        Helicopter helicopter = game.FinalHeli.AddComponent<Helicopter>();
        helicopter.helicopter = game.FinalHeli;
        helicopter.blades = Obj("Blades", game.FinalHeli, 0f, 2f, 0f).transform;

        MissionMenu missionMenu = Obj("MissionMenu", null).AddComponent<MissionMenu>();
        // The HUD is one object shared by PlayerHealthManager.MissionDialogue and
        // MissionMenu.MissionMenuDialogue.
        missionMenu.MissionMenuDialogue = hud;
        missionMenu.gunzooming = gun;
        GameObject pause = missionMenu.PauseMenuDialogue = Hidden("PauseDialog");
        Btn("Resume", pause, missionMenu.clickResumeInPauseMenu);
        Btn("Home", pause, missionMenu.clickHomeInPauseMenu);
        Btn("Retry", pause, missionMenu.clickRetryInPauseMenu);
        missionMenu.current = Label("CurrentCash", pause);
        missionMenu.total = Label("TotalCash", pause);

        Btn("Pause", hud, missionMenu.clickPause);
        Btn("Shoot", hud, health.clickshootbutton);
        health.Zoom = Btn("Zoom", hud, health.clickZoomButton);
        health.ZoomIn = Btn("ZoomIn", hud, health.clickZoomIn);
        health.ZoomOut = Btn("ZoomOut", hud, health.clickZoomOut);
        health.buyEnabledButton = Btn("BuyHealth", hud, health.clickBuyHealth);
        health.Info = Label("Info", hud);
        GameObject testRetry = Obj("TestRetry", hud);
        // The button's only listener is onRetry of a testingRetry component added to the same
        // object.
        testRetry.AddComponent<Button>().onClick.AddListener(testRetry.AddComponent<testingRetry>().onRetry);
        health.scope = Hidden("Scope");
        health.scope.AddComponent<Image>();

        // The out arguments write straight into the health fields. Both end dialogs are created
        // active, unlike the pause dialog, and each has its own Retry and Home buttons.
        health.GameOverDialogue = EndDialog("GameOver", health, out health.EKText, out health.HeadshotText, out health.EarnedCashText);
        health.YouWinDialogue = EndDialog("YouWin", health, out health.WinEKText, out health.WinHeadshotText, out health.WinEarnedCashText);
        health.adConfirmationdialogue = Obj("AdConfirmation", null);
        Btn("WatchVideo", health.adConfirmationdialogue, health.clickWatchVideo);
        Btn("Cancel", health.adConfirmationdialogue, health.clickCancelAd);
    }
}
