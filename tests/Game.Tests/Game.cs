using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh world with its own saved data, loads the scene play/ builds and
/// drives it with play's commands.
/// </summary>
public abstract class Game
{
    protected Game()
    {
        PlayerPrefs.FilePath = Path.GetTempFileName();
        Engine.Reset();
        Scene.Load();
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Commands.Run(command);
    }

    protected static void Saw(string line)
    {
        Assert.Contains(line, Engine.Output);
    }

    protected static int Count(string line)
    {
        return Engine.Output.Count(l => l == line);
    }

    protected static T Find<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }

    protected static GameObject Named(string name)
    {
        return Engine.Live().LastOrDefault(g => g.name == name);
    }

    protected static string Animation<T>() where T : Component
    {
        return Find<T>().GetComponent<Animator>().CurrentState;
    }

    // From the main menu into play, past the tutorial when it shows.
    protected static void StartGame()
    {
        Run("wait 0.1", "click MainMenu.SelectStage", "wait 3.5");
        if (Find<TutorialController>() != null)
            Run("down 540 480", "up");
    }

    // A touch on the joystick at x (540 aims straight, 1080 wide to the left), then its release.
    protected static void Shoot(int x)
    {
        Run("down " + x + " 480", "up");
    }

    protected static void UntilContact()
    {
        while (JoystickController.Instance.Shoot)
            Engine.Frame();
    }
}
