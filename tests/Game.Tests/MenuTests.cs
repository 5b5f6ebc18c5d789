using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    static readonly string[] Panels = { "MainPanel", "OptionsPanel", "HowToPlayPanel", "LeaderboardPanel", "CreditsPanel" };

    // Plays the commands; then of the menu's panels only `panel` is shown.
    static void Shows(string panel, params string[] commands)
    {
        Play(commands);
        foreach (string p in Panels) Assert.Equal(p == panel, Shown(p));
    }

    /// <summary>
    /// Song start events in log order; the count grows by one each time a new song begins.
    /// </summary>
    static List<string> Songs() => EngineHost.Log.Where(l => l.StartsWith("sound: Song")).ToList();

    [Fact]
    public void MainMenuByKeys()
    {
        Assert.Equal(Color.yellow, ColorOf("StartButton"));
        // Up from Start wraps around to Exit at the bottom.
        Play("UpArrow");
        Assert.Equal(Color.yellow, ColorOf("ExitButton"));
        Assert.Equal(Color.white, ColorOf("StartButton"));
        // From Exit, two Downs wrap to Start and move on to Options, so the order runs Start,
        // Options, How to Play, Leaderboard, Credits, Exit.
        Shows("OptionsPanel", "DownArrow", "DownArrow", "Space");
        // Inside Options, the third item closes the panel, and the main menu keeps Options
        // highlighted on return.
        Shows("MainPanel", "DownArrow", "DownArrow", "Space");
        Assert.Equal(Color.yellow, ColorOf("OptionsButton"));
        Shows("HowToPlayPanel", "DownArrow", "Space");
        Shows("MainPanel", "Space");
        Shows("LeaderboardPanel", "DownArrow", "Space");
        // Return acts like Space: after the leaderboard is left by click, Down moves to Credits,
        // Return opens it, and Return closes it again.
        Shows("CreditsPanel", "click ExitLeaderboardButton", "DownArrow", "Return");
        Shows("MainPanel", "Return");
        // From Credits, Down reaches Exit and Down again wraps to Start, which begins the game.
        Play("DownArrow", "DownArrow", "Space");
        Assert.True(Shown("Chef"));
    }

    [Fact]
    public void MainMenuByMouse()
    {
        Shows("OptionsPanel", "click OptionsButton");
        Shows("MainPanel", "click ExitOptionsButton");
        Shows("HowToPlayPanel", "click HowToPlayButton");
        Shows("MainPanel", "click ExitHowToPlayButton");
        Shows("CreditsPanel", "click CreditsButton");
        Shows("MainPanel", "click ExitCreditsButton");
        StartGame();
        Assert.True(Shown("Chef"));
    }

    [Fact]
    public void OptionsToggleSoundAndMusic()
    {
        SettingsStateManager settings = GameObject.FindGameObjectWithTag("Settings").GetComponent<SettingsStateManager>();
        AudioSource music = EngineHost.Find("Music").GetComponent<AudioSource>();
        // Space toggles the first options item, sound, and after Down the second, music; both end
        // up off and the music source stops.
        Play("click OptionsButton", "Space", "DownArrow", "Space");
        Assert.Equal("Sound Effects: Off", Text("SoundButton"));
        Assert.Equal("Music: Off", Text("MusicButton"));
        Assert.False(settings.soundFx || settings.music || music.isPlaying);
        int songs = Songs().Count;
        // With music off, 40 seconds pass without a new song being logged.
        Play("wait 40");
        Assert.Equal(songs, Songs().Count);
        // Turning music back on starts exactly one new song at once.
        Play("click SoundButton", "click MusicButton");
        Assert.Equal("Sound Effects: On", Text("SoundButton"));
        Assert.Equal("Music: On", Text("MusicButton"));
        Assert.True(settings.soundFx && settings.music && music.isPlaying);
        Assert.Equal(songs + 1, Songs().Count);
        Shows("MainPanel", "click ExitOptionsButton");
    }

    // Opened by click, closed by key: the closing key is not handled again by the main menu.
    [Fact]
    public void HowToPlayAndCreditsOpenByClickCloseByKey()
    {
        Shows("HowToPlayPanel", "click HowToPlayButton");
        Shows("MainPanel", "Return");
        Shows("CreditsPanel", "click CreditsButton");
        Shows("MainPanel", "Space");
        // The Space that closed Credits neither started the game nor moved the highlight, which is
        // still on Start.
        Assert.Equal(Color.yellow, ColorOf("StartButton"));
    }

    [Fact]
    public void LeaderboardShowsServerScores()
    {
        string url = LeaderboardStandIn.Start();
        LeaderboardStandIn.Get(url + "/add/bob/5");
        LeaderboardStandIn.Get(url + "/add/ann/3");
        try
        {
            // The second address is a port found free and then released, with no server started on
            // it, so the panel shows its error row.
            foreach (string board in new[] { url, "http://localhost:" + LeaderboardStandIn.FreePort() })
            {
                // The menu scene is loaded again after each change of the variable, giving each
                // pass a fresh leaderboard; three Ups from Start reach it.
                Environment.SetEnvironmentVariable("LEADERBOARD_URL", board);
                EngineHost.LoadScene("MainMenu");
                EngineHost.Step();
                Shows("LeaderboardPanel", "UpArrow", "UpArrow", "UpArrow", "Space");
                if (board == url)
                {
                    Assert.Equal("1. ann - 3 days", Text("LeaderboardRow1"));
                    Assert.Equal("2. bob - 5 days", Text("LeaderboardRow2"));
                    // ann is added second yet listed first, and with only two scores posted, the
                    // third row is empty.
                    Assert.Equal("", Text("LeaderboardRow3"));
                }
                else Assert.Equal("Leaderboard can't be reached", Text("LeaderboardRow1"));
                Shows("MainPanel", "click ExitLeaderboardButton");
            }
        }
        finally { Environment.SetEnvironmentVariable("LEADERBOARD_URL", null); }
    }

    [Fact]
    public void ExitAndQuitCloseTheApplication()
    {
        // Three routes to quitting are tried: Exit by keys (Up wraps to it), Exit by click, and
        // Quit inside the started game. Boot gives each route a fresh engine at the main menu.
        foreach (string[] commands in new[] { new[] { "UpArrow", "Space" }, new[] { "click ExitButton" }, new[] { "click StartButton", "click QuitButton" } })
        {
            Boot();
            Play(commands);
            Assert.True(EngineHost.QuitRequested);
            Assert.Contains("Application.Quit", EngineHost.Log);
            Assert.Empty(EngineHost.Errors);
        }
    }

    [Fact]
    public void MusicPlaysRandomSongsOneAfterAnother()
    {
        // The second song starts between 29 and 31 seconds in. By 121 seconds five have started,
        // none the same as the one before it, drawn from three different clips.
        Play("wait 29");
        Assert.Single(Songs());
        Play("wait 2");
        Assert.Equal(2, Songs().Count);
        Play("wait 90");
        List<string> songs = Songs();
        Assert.Equal(5, songs.Count);
        for (int i = 1; i < songs.Count; i++) Assert.NotEqual(songs[i - 1], songs[i]);
        Assert.Equal(3, songs.Distinct().Count());
        // A single song plays again and again (the draw does not wait for a different one).
        MusicManager music = EngineHost.Find("Music").GetComponent<MusicManager>();
        music.songs = music.songs.GetRange(0, 1);
        // The wait is capped at 30 real seconds, so a draw stuck looking for a different song
        // fails the test instead of hanging it.
        Assert.True(Task.Run(() => Play("wait 61")).Wait(TimeSpan.FromSeconds(30)));
        // Sixty-one more seconds start two songs, both Song1.
        Assert.Equal(new[] { "sound: Song1", "sound: Song1" }, Songs().Skip(5));
    }

    [Fact]
    public void MenuDecorationSpinsAndHides()
    {
        Transform food = EngineHost.Find("SpinningFood").transform, chef = EngineHost.Find("SpinningChef").transform;
        float foodTurn = food.eulerAngles.y, chefTurn = chef.eulerAngles.y;
        // One second of play changes the yaw of both decorations.
        Play("wait 1");
        Assert.NotEqual(foodTurn, food.eulerAngles.y);
        Assert.NotEqual(chefTurn, chef.eulerAngles.y);
        HashSet<string> meshes = new HashSet<string>();
        // The food mesh is sampled four times, two seconds apart; more than one name means the
        // spinning food changes its model.
        for (int i = 0; i < 4; i++)
        {
            meshes.Add(food.GetComponent<MeshFilter>().mesh.name);
            Play("wait 2");
        }
        Assert.True(meshes.Count > 1);
        // Opening Credits hides the counter and the spinning food, and leaving Credits brings them
        // back.
        Play("click CreditsButton");
        Assert.False(Shown("HidingCounter") || Shown("SpinningFood"));
        Play("click ExitCreditsButton");
        Assert.True(Shown("HidingCounter") && Shown("SpinningFood"));
    }
}
