/*
 * Plays the game through the same commands as the host and checks the results. The checks read
 * scene objects by name, the records the engine keeps (animator triggers, clips played, mixer
 * levels, ads shown, URLs opened) and the PlayerPrefs file. Begin registers the scenes and
 * launches the menu. Hit and Flee set up collisions and the bird's position, and Saved rereads
 * preferences from disk. Static state outlives a test, so tests reset what they rely on or compare
 * against a starting count.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's static state, so they stay in one class, run one at a time.
public class GameTests
{
    public GameTests()
    {
        // xUnit builds a new instance for each test, so each test starts on its own empty
        // preferences file.
        PlayerPrefs.path = Path.GetTempFileName();
    }

    // Launches the game on the menu, as play does, then runs the commands.
    static void Begin(params string[] commands)
    {
        Play.Setup(false);
        Engine.Start("Main_Menu-Free");
        Do(commands);
    }

    static void Do(params string[] commands)
    {
        foreach (var command in commands)
        {
            Play.Do(command);
        }
    }

    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>
    /// Unlike Find, this also returns inactive objects, in scene order.
    /// </summary>
    static GameObject[] All(string name) => Engine.objects.FindAll(o => o.name == name).ToArray();

    // Steers the bird to the left edge, out of the barriers' reach.
    static void Flee()
    {
        for (int i = 0; i < 8; i++)
        {
            Do("tap 0");
        }
    }

    // Puts a pooled barrier on the bird for one frame.
    static void Hit(int barrier)
    {
        // "wait 0" runs one frame; its physics step sees the new overlap and sends both sides the
        // enter message once.
        All("Barrier(Clone)")[barrier].transform.position = GameObject.Find("Bird").transform.position;
        Do("wait 0");
    }

    // Reads the PlayerPrefs file anew.
    static float Saved(string key)
    {
        // Setting the path clears the cached values, so the next read comes from the file and
        // proves the value was saved.
        PlayerPrefs.path = PlayerPrefs.path;
        return PlayerPrefs.GetFloat(key);
    }

    [Fact]
    public void StartPlaysAndRestartReturnsToTheMenu()
    {
        Begin("click Start", "wait 1");
        Assert.Equal("Game", Engine.scene);
        // The score is read as the number after the text's first seven characters.
        Assert.True(int.Parse(Get<Text>("Score").text.Substring(7)) > 0);
        Do("click Restart");
        Assert.Equal("Main_Menu-Free", Engine.scene);
    }

    [Fact]
    public void TapsSteerTheBirdWithinTheView()
    {
        Begin("click Start");
        var bird = GameObject.Find("Bird").transform;
        var start = bird.position;
        // 540 and 539 fall on either side of the middle of the 1080-pixel screen; the checks
        // expect the first tap to move the bird 0.3 to the right and the second to undo it.
        Do("tap 540");
        Assert.Equal(start.x + 0.3f, bird.position.x, 4);
        Assert.Equal(start.y + 0.23f - 0.015f, bird.position.y, 4);
        Do("tap 539");
        Assert.Equal(start.x, bird.position.x, 4);
        Assert.Equal(start.y + 0.43f, bird.position.y, 4);
        Assert.Equal(new[] { "Flap2", "Flap2" }, Get<Animator>("Bird").triggers);
        Flee();
        var view = Camera.main.WorldToViewportPoint(bird.position);
        // The camera sits at the origin with a half-width of 5 * 1080 / 1920 = 2.8125, so viewport
        // x 0.12 is world x (0.12 - 0.5) * 5.625 = -2.1375.
        Assert.Equal(0.12f, view.x, 4);
        Assert.Equal(0.5f, view.y, 4);
        // "wait 7" runs 350 frames.
        Do("wait 7", "tap 0");
        Assert.Equal(0.52f, Get<Bird>("Bird").speed, 4);
        for (int i = 0; i < 5; i++)
        {
            Do("wait 7", "tap 0");
        }
        Assert.Equal(0.6f, Get<Bird>("Bird").speed, 4);
    }

    [Fact]
    public void PoolMovesBarriersToTheTopFasterUntilGameOver()
    {
        Begin("click Start");
        Flee();
        var barriers = All("Barrier(Clone)");
        Assert.Equal(10, barriers.Length);
        // Time.time starts at 0 on launch and gains 0.02 each frame; the 5 s cap keeps the loop
        // from running forever.
        while (Time.time < 5 && !System.Array.Exists(barriers, b => b.transform.position.y == 5.5f))
        {
            Do("wait 0");
        }
        Assert.InRange(Time.time, 4f, 4.1f);
        var spawned = Assert.Single(barriers, b => b.transform.position.y == 5.5f).transform.position;
        Assert.InRange(spawned.x, -1f, 3.5f);
        Do("wait 6");
        Assert.Equal(1f, Get<BarrierPool>("Barrier Pool").spawnRate);
        Hit(0);
        var positions = System.Array.ConvertAll(barriers, b => b.transform.position);
        Do("wait 5");
        // After game over the barriers must stay where they stopped.
        Assert.Equal(positions, System.Array.ConvertAll(barriers, b => b.transform.position));
    }

    [Fact]
    public void BackgroundsScrollFasterUpToTheCapAndStopAtGameOver()
    {
        Begin();
        // On the menu, Find returns the tile at y 0.
        Assert.Equal(-1.5f, Get<Rigidbody2D>("Background").velocity.y);
        Do("click Start");
        Flee();
        Do("wait 57");
        var tiles = All("Background");
        foreach (var tile in tiles)
        {
            Assert.Equal(-5f, tile.GetComponent<Rigidbody2D>().velocity.y);
            Assert.InRange(tile.transform.position.y, -10f, 10f);
        }
        Hit(0);
        Assert.All(tiles, t => Assert.Equal(0f, t.GetComponent<Rigidbody2D>().velocity.y));
    }

    [Fact]
    public void ScoreCountsAndABeatenHighScoreIsKept()
    {
        Begin("click Start", "wait 2");
        Assert.InRange(GameControlFree.instance.score, 230f, 240f);
        Hit(0);
        var best = GameControlFree.instance.score;
        Assert.Equal(best, Saved("HighScore"));
        Do("click Restart");
        Assert.Equal("HS: " + (int)best, Get<Text>("HS").text);
        Do("click Start", "wait 1");
        Hit(0);
        Do("click Restart");
        // A lower second score must leave the saved best alone.
        Assert.Equal(best, Saved("HighScore"));
        Assert.Equal("HS: " + (int)best, Get<Text>("HS").text);
    }

    [Fact]
    public void ABarrierKillsTheBirdOnce()
    {
        Begin("click Start");
        Hit(0);
        var bird = GameObject.Find("Bird");
        var place = bird.transform.position;
        // A second hit and a tap after death must add no trigger, sound or movement.
        Hit(1);
        Do("tap 900");
        Assert.Equal("Death", Assert.Single(bird.GetComponent<Animator>().triggers));
        Assert.Equal("Death", Assert.Single(bird.GetComponent<AudioSource>().played).name);
        Assert.Equal(place, bird.transform.position);
        // Find skips inactive objects, so this shows Game Over was activated.
        Assert.NotNull(GameObject.Find("Game Over"));
        Assert.True(GameControlFree.instance.gameOver);
    }

    [Fact]
    public void TheMultiplierZoneDoublesTheScore()
    {
        Begin("click Start", "wait 1");
        var before = GameControlFree.instance.score;
        Flee();
        Assert.InRange(GameControlFree.instance.score, 2 * before, 2 * before + 40);
    }

    [Fact]
    public void EveryFifthRestartShowsAnAdButNotWithoutAds()
    {
        // A fresh launch of the game starts the tally at 0.
        typeof(LivesCounter).GetField("lives", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        foreach (var noAds in new[] { false, true })
        {
            Play.Setup(noAds);
            Engine.Start("Main_Menu-Free");
            // Advertisement.shown is static and keeps counting across tests, so only the change
            // from this start is checked.
            int shown = Advertisement.shown;
            for (int i = 1; i <= 5; i++)
            {
                Do("click Start", "click Restart");
                Assert.Equal("Main_Menu-Free", Engine.scene);
                Assert.Equal(i == 5 && !noAds ? shown + 1 : shown, Advertisement.shown);
            }
        }
    }

    [Fact]
    public void OptionsAndBackToTheMenu()
    {
        Begin("click Options");
        Assert.Equal("Options-Free", Engine.scene);
        Do("click Menu");
        Assert.Equal("Main_Menu-Free", Engine.scene);
    }

    [Fact]
    public void VolumeSlidersDriveTheMixerAndAreRestored()
    {
        Begin("click Options", "slide Music -20", "slide Sfx -30");
        Assert.Equal((-20f, -30f), (Play.mixer.levels["musicVol"], Play.mixer.levels["sfxVol"]));
        Assert.Equal((-20f, -30f), (Saved("MusicSlide"), Saved("SfxSlide")));
        // Setup makes a new mixer here, so levels can only come back from the preferences file.
        Begin();
        Assert.Equal((-20f, -30f), (Play.mixer.levels["musicVol"], Play.mixer.levels["sfxVol"]));
        Do("click Options");
        Assert.Equal((-20f, -30f), (Get<Slider>("Music").value, Get<Slider>("Sfx").value));
    }

    [Fact]
    public void HighScoreResetAsksFirst()
    {
        Begin("click Start", "wait 1");
        Hit(0);
        Do("click Restart", "click Options", "click Reset");
        var options = Get<ReturnMenuFree>("Return Menu");
        Assert.True(options.yesButton.activeSelf && options.noButton.activeSelf);
        Do("click No");
        Assert.False(options.yesButton.activeSelf || options.noButton.activeSelf);
        Assert.NotEqual(0f, Saved("HighScore"));
        Do("click Reset", "click Yes");
        Assert.False(options.yesButton.activeSelf || options.noButton.activeSelf);
        Assert.Equal("HS: 0", Get<Text>("HS").text);
        Assert.Equal(0f, Saved("HighScore"));
    }

    [Fact]
    public void UpgradeOpensTheStorePage()
    {
        Begin("click Upgrade");
        Assert.StartsWith("https://play.google.com/store/apps/details?id=", Application.openedURL);
    }

    [Fact]
    public void OneMusicPlayerLivesAcrossScenes()
    {
        Begin();
        var first = GameObject.Find("Music Player");
        Do("click Start", "click Restart");
        // Assert.Same shows the copy built by the second menu load is gone and the first survived.
        Assert.Same(first, Assert.Single(All("Music Player")));
    }

    [Fact]
    public void TheDKeySavesAScreenshot()
    {
        // Deleting first shows the file found afterwards was written by this run.
        File.Delete("screenshot.png");
        Begin("click Start", "key d");
        Assert.True(File.Exists("screenshot.png"));
    }
}
