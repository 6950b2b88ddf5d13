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

    protected static void NotSaw(string line)
    {
        Assert.DoesNotContain(line, Engine.Output);
    }

    protected static T Find<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }
}
