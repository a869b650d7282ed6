using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh (its own PlayerPrefs file, no ads shown, time running, the
/// conversation at its first line), loads scenes as the game does and plays them through the
/// start's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
        ConsoliAds.Instance = new ConsoliAds();
        Time.timeScale = 1;
        typeof(nextconvo2).GetField("lineNo", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        Scenes.Register();
    }

    public void Dispose()
    {
        File.Delete(PlayerPrefs.path);
    }

    /// <summary>
    /// Starts the game on that scene and runs its first frame, in which its scripts start.
    /// </summary>
    protected static void Load(int scene)
    {
        Engine.Load(scene);
        Engine.Frame();
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands)
        {
            Program.Command(command);
        }
    }

    protected static GameObject Obj(string name)
    {
        return Engine.Find(name);
    }

    protected static T Get<T>(string name)
    {
        return Engine.Find(name).GetComponent<T>();
    }

    protected static string Printed(Action action)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
