// Drives the real scenes that the player builds, through the player's own commands.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        EngineHost.Reset();
        EngineHost.Echo = false;
        UnityEngine.Random.InitState(7);
        Scenes.Register();
        EngineHost.LoadScene("MainMenu");
        EngineHost.Step();
    }

    // No script may throw while a test plays.
    public void Dispose() => Assert.Empty(EngineHost.Errors);

    protected static void Play(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
    }

    /// <summary>Starts the game from the main menu.</summary>
    protected static void StartGame() => Play("click StartButton");

    protected static string Text(string objectName) => EngineHost.Find(objectName)?.GetComponent<Text>().text;
    protected static Color ColorOf(string objectName) => EngineHost.Find(objectName).GetComponent<Text>().color;
    protected static bool Shown(string objectName) => EngineHost.Find(objectName) != null;
    protected static T Managers<T>() where T : class => GameObject.FindGameObjectWithTag("Managers").GetComponent<T>();
    protected static StateManager State => Managers<StateManager>();
    protected static Vector3 Chef => GameObject.FindGameObjectWithTag("Chef").transform.position;
    protected static int Sounds(string clip) => EngineHost.Log.Count(l => l == "sound: " + clip);
}
