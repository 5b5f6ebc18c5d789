// Drives the real scenes that the player builds, through the player's own commands.
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected GameTest() => Boot();

    /// <summary>A fresh engine at the main menu, as the player starts.</summary>
    protected static void Boot()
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

    // Arrow moves by letter: L, R, U, D.
    protected static void Walk(string path)
    {
        foreach (char c in path) Play(c == 'L' ? "LeftArrow" : c == 'R' ? "RightArrow" : c == 'U' ? "UpArrow" : "DownArrow");
    }

    // At the phone: open the shop, pick the tab and row, buy.
    protected static void Buy(bool food, int row)
    {
        Play("Space");
        if (ColorOf("FoodTab").Equals(Color.yellow) != food) Play("RightArrow");
        for (int i = 1; i < row; i++) Play("DownArrow");
        Play("Space");
    }

    // From the phone: oven placed at (-4,-4), hot dog crate on Counter0, bread crate bought and held at (-2,2) facing Counter1.
    protected static void HotdogKitchen()
    {
        Buy(false, 3);
        Walk("D");
        Play("Space");
        Walk("UL");
        Buy(true, 1);
        Walk("U");
        Play("Space");
        Walk("DL");
        Buy(true, 2);
        Walk("URU");
    }

    protected static string Text(string objectName) => EngineHost.Find(objectName)?.GetComponent<Text>().text;
    protected static Color ColorOf(string objectName) => EngineHost.Find(objectName).GetComponent<Text>().color;
    protected static bool Shown(string objectName) => EngineHost.Find(objectName) != null;
    protected static T Managers<T>() where T : class => GameObject.FindGameObjectWithTag("Managers").GetComponent<T>();
    protected static StateManager State => Managers<StateManager>();
    protected static Vector3 Chef => GameObject.FindGameObjectWithTag("Chef").transform.position;
    protected static int Sounds(string clip) => EngineHost.Log.Count(l => l == "sound: " + clip);
}

// Runs the leaderboard server stand-in in the background on a free local port.
internal static class LeaderboardStandIn
{
    static readonly HttpClient Client = new HttpClient();

    internal static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    internal static string Get(string url) => Client.GetStringAsync(url).Result;

    /// <summary>Starts a server and returns its URL once it answers.</summary>
    internal static string Start()
    {
        int port = FreePort();
        new Thread(() => LeaderboardServer.Main(new[] { port.ToString() })) { IsBackground = true }.Start();
        string url = "http://localhost:" + port;
        for (int i = 0; ; i++)
            try { Get(url + "/list"); return url; }
            catch when (i < 50) { Thread.Sleep(100); }
    }
}
