using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's static state, so they are kept in one class and run one at a time.
public class GameTests
{
    public GameTests()
    {
        PlayerPrefs.path = Path.GetTempFileName();
    }

    // Starts the game on the menu, as play does, then runs the commands.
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

    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    [Fact]
    public void StartPlaysAndRestartReturnsToTheMenu()
    {
        Begin("click Start", "wait 1");
        Assert.Equal("Game", Engine.scene);
        Assert.True(int.Parse(Text("Score").Substring(7)) > 0);
        Do("click Restart");
        Assert.Equal("Main_Menu-Free", Engine.scene);
    }
}
