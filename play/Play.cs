/*
 * Runs the game without a window, driven by text commands. Setup registers one builder per scene
 * with Engine; each builder creates that scene's objects, sets their fields and adds click
 * listeners as the inspector would. Main starts the menu, then hands each line of standard input
 * to Do. Do turns a command into input, a button click or a slider value, and then runs frames.
 * Setup has to come before Engine.Start, because loading a scene calls the builder registered
 * under its name. The static mixer is the one state the scenes share.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

// The host's part: builds the three scenes from the game's scripts, with their fields set as the
// inspector would, and feeds them a player's commands, one a line.
public static class Play
{
    public static AudioMixer mixer;

    static void Main(string[] args)
    {
        // The flag may stand anywhere among the arguments; IndexOf gives -1 when it is absent.
        Setup(Array.IndexOf(args, "--no-ads") >= 0);
        // Start loads the menu and runs one frame, so Awake and Start have run before the first
        // command arrives.
        Engine.Start("Main_Menu-Free");
        string line;
        // The loop ends when input ends, where ReadLine gives null.
        while ((line = Console.ReadLine()) != null)
        {
            Do(line);
        }
    }

    // With noAds the restart button counts through LivesCounterNoAds.
    public static void Setup(bool noAds)
    {
        // Both MenuVol and VolumeControls get this one mixer, so a level set in Options is still
        // there after the menu reloads; calling Setup again replaces it.
        mixer = new AudioMixer();
        // A builder runs on every load of its scene, so each visit gets fresh objects.
        Engine.Register("Main_Menu-Free", () =>
        {
            var menu = Add<MenuMangerFree>("Menu Manager");
            menu.startButton = Add<Button>("Start");
            menu.optionsButton = Add<Button>("Options");
            Add<MainControl>("Main Control").hsText = Add<Text>("HS");
            Add<UpgradeNoAds>("Upgrade Manager").upgradeButton = Add<Button>("Upgrade");
            Add<MenuVol>("Menu Volume").audioMixer = mixer;
            Add<MusicPlayer>("Music Player");
            Backgrounds<MenuScrolling>();
        });
        Engine.Register("Game", () =>
        {
            Add<Camera>("Main Camera").gameObject.AddComponent<screenShot>();
            var bird = Body("Bird", -2);
            Box(bird, 0.5f, 0.5f);
            bird.AddComponent<Animator>();
            bird.AddComponent<AudioSource>();
            // The clip is named so that what the bird played can be told apart, as the tests do by
            // name.
            bird.AddComponent<Bird>().death = new AudioClip { name = "Death" };
            var control = Add<GameControlFree>("Game Control");
            control.scoreText = Add<Text>("Score");
            control.hsText = Add<Text>("HS");
            // An inactive object is skipped by GameObject.Find and Active, so it neither shows up
            // nor runs until something activates it.
            control.gameOverText = new GameObject("Game Over");
            control.gameOverText.SetActive(false);
            // The chained assignment leaves restart holding the Button itself.
            var restart = control.restartBtn = Add<Button>("Restart");
            if (noAds)
            {
                restart.gameObject.AddComponent<LivesCounterNoAds>().restartButton = restart;
            }
            else
            {
                restart.gameObject.AddComponent<LivesCounter>().restartButton = restart;
            }
            // With inScene false the barrier stays out of Engine.objects, so it gets no frames or
            // physics; only copies made by Instantiate join the scene, named "Barrier(Clone)".
            var barrier = Body("Barrier", 0, false);
            Box(barrier, 1.2f, 0.3f);
            barrier.AddComponent<ScrollingBG>();
            Add<BarrierPool>("Barrier Pool").barrierPrefab = barrier;
            Backgrounds<ScrollingBG>();
            // A strip along the left edge: the bird reaches it, the barriers' spawn range does not.
            var zone = Box(new GameObject("Multiplier Zone"), 0.6f, 10);
            // Because it is a trigger, a contact sends OnTriggerEnter2D to both sides instead of
            // OnCollisionEnter2D.
            zone.isTrigger = true;
            zone.transform.position = new Vector3(-2, 0, 0);
            zone.gameObject.AddComponent<MultiplierZone>();
        });
        Engine.Register("Options-Free", () =>
        {
            var volume = Add<VolumeControls>("Volume Controls");
            volume.audioMixer = mixer;
            volume.musicSlider = Add<Slider>("Music");
            volume.sfxSlider = Add<Slider>("Sfx");
            var options = Add<ReturnMenuFree>("Return Menu");
            options.menuButton = Add<Button>("Menu");
            options.resetButton = Add<Button>("Reset");
            options.resetButton.onClick.AddListener(options.ScoreReset);
            // Choice leaves Yes and No inactive, so "click Yes" reports no active Yes until
            // something activates it.
            options.yesButton = Choice("Yes", options.ResetConfirm);
            options.noButton = Choice("No", options.ResetDeny);
            Add<MainControl>("Main Control").hsText = Add<Text>("HS");
        });
    }

    // Each command but show runs at least one frame.
    public static void Do(string line)
    {
        // Runs of spaces are dropped, so an empty line gives no words, switches on "" and lands on
        // the unknown-command case.
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Only an active object can be a target; without one, or without a second word, target is
        // null.
        var target = word.Length > 1 ? GameObject.Find(word[1]) : null;
        switch (word.Length > 0 ? word[0] : "")
        {
            case "tap":
                // The tap's x is a pixel column on the 1080-wide screen; Engine.Tap fixes y at the
                // middle.
                Engine.Tap(Number(word[1]));
                break;
            case "key":
                Engine.Press(word[1]);
                break;
            // The guarded cases must come before the bare "click" and "slide" labels; a target
            // with no such component falls through to the message.
            case "click" when target?.GetComponent<Button>() is Button button:
                button.onClick.Invoke();
                break;
            case "slide" when target?.GetComponent<Slider>() is Slider slider:
                slider.value = Number(word[2]);
                break;
            case "click":
            case "slide":
                Console.WriteLine("No active " + word[1] + " in " + Engine.scene);
                // Returns without a frame, so a failed click leaves the game untouched.
                return;
            case "wait":
                // Runs round(n / 0.02) frames and at least one: "wait 1" runs 50 and "wait 0" runs
                // one. It returns so that no extra Run(0) follows.
                Engine.Run(Number(word[1]));
                return;
            case "show":
                Console.WriteLine("Scene " + Engine.scene);
                foreach (var gameObject in Engine.objects)
                {
                    var text = gameObject.GetComponent<Text>();
                    var slider = gameObject.GetComponent<Slider>();
                    Console.WriteLine(gameObject.name + " " + gameObject.transform.position
                        + (text != null ? " \"" + text.text + "\"" : "")
                        + (slider != null ? " " + slider.value : "")
                        + (gameObject.activeSelf ? "" : " (inactive)"));
                }
                return;
            default:
                Console.WriteLine("Unknown command: " + line);
                return;
        }
        // Runs one frame, plus one more if that frame loaded a scene. "click Start" therefore ends
        // with the Game scene already started.
        Engine.Run(0);
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse the same under any locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static GameObject Body(string name, float y, bool inScene = true)
    {
        var body = new GameObject(name, inScene);
        body.transform.position = new Vector3(0, y, 0);
        body.AddComponent<Rigidbody2D>();
        return body;
    }

    static Collider2D Box(GameObject gameObject, float width, float height)
    {
        var box = gameObject.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        return box;
    }

    // Two tiles of height 10, stacked.
    static void Backgrounds<T>() where T : Component, new()
    {
        for (int i = 0; i < 2; i++)
        {
            var tile = Body("Background", 10 * i);
            tile.AddComponent<T>();
            tile.AddComponent<RepeatingBG>();
        }
    }

    static GameObject Choice(string name, Action onClick)
    {
        var button = Add<Button>(name);
        button.onClick.AddListener(onClick);
        button.gameObject.SetActive(false);
        return button.gameObject;
    }
}
