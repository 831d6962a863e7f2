using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from empty PlayerPrefs and then loads a scene of the example, and plays it with
/// the example's own commands; what the game prints is kept.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Scenes.Register();
    }

    protected string Printed { get { return output.ToString(); } }

    protected static void Play(params string[] commands)
    {
        foreach (string command in commands) Program.Execute(command);
    }

    protected static void Load(string scene) { EngineHost.LoadScene(scene); }

    /// <summary>
    /// Opens Level1 as the level choice would, with the first bus.
    /// </summary>
    protected static void LoadLevel(int level = 1)
    {
        PlayerPrefs.SetInt("SelectedVehicle", 1);
        PlayerPrefs.SetInt("C_Level", level);
        Load("Level1");
    }

    protected static void Park(int stop) { Play("enter Bus1 Park" + stop, "wait 13"); }

    protected static bool Shown(string name) { return GameObject.Find(name) != null; }

    protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

    protected static T Script<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

    /// <summary>
    /// The settings panel shows exactly these ticks.
    /// </summary>
    protected static void AssertTicks(params string[] ticks)
    {
        Transform panel = GameObject.Find("SettingPanel").transform;
        string[] shown = Enumerable.Range(0, panel.childCount).Select(panel.GetChild)
            .Where(t => t.gameObject.activeSelf).Select(t => t.gameObject.name).ToArray();
        Assert.Equal(ticks.OrderBy(t => t), shown.OrderBy(t => t));
    }
}
