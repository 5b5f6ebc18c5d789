/*
 * Xunit tests that drive the game through the GameTest base. StartGame sets up a run, and Play
 * feeds it key presses, timed waits, clicks and typing. The asserts then read HUD text, scene
 * objects, State fields and played sounds. BuyHotdogKitchen and ReachGoal put the game into a
 * known starting state before several tests act on it. ScoreSubmission replaces the
 * LEADERBOARD_URL environment variable for its run and restores the earlier value in finally.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShiftTests : GameTest
{
    // Oven at (-4,0,-4), hot-dog crate on Counter0, bread crate on Counter1; chef ends at (-2,0,2) facing Counter1.
    static void BuyHotdogKitchen()
    {
        StartGame();
        Walk("LL");
        HotdogKitchen();
        Play("Space");
    }

    /// <summary>
    /// The null-conditional yields null when no controller has the id. Callers test the result with
    /// == rather than Assert.Null because Unity's overloaded == also treats destroyed objects as
    /// null.
    /// </summary>
    static GameObject Customer(int id) => Managers<CustomerManager>().getControllerFromIdNumber(id)?.gameObject;

    [Fact]
    public void ShiftRunsADay()
    {
        BuyHotdogKitchen();
        // Counter2 is captured before the shift so its held item can be checked again after the
        // shift closes.
        CounterController counter2 = EngineHost.Find("Counter2").GetComponent<CounterController>();
        Play("Return");
        Assert.Equal("11:00 am", Text("TimeText"));
        GameObject customer = EngineHost.Find("customer(Clone)");
        Assert.Equal(new Vector3(-2, 0, -6), customer.transform.position);
        GameObject order = EngineHost.Find("hotdogWithBun(Clone)");
        Assert.Equal(customer.transform, order.transform.parent);
        Assert.Equal(new Vector3(-2, 3, -6), order.transform.position);
        Play("Space", "RightArrow", "UpArrow", "Space");
        Assert.Equal(Item.BREAD, counter2.currentItemHeld);
        // The clock checkpoints are 12:00 pm after 10 s, shift over after 118 s, and 60 s more for
        // cleanup.
        Play("wait 10");
        Assert.Equal("12:00 pm", Text("TimeText"));
        Play("wait 107");
        Assert.Equal(1, State.currentScore);
        Play("wait 1");
        Assert.Equal("Shift Over", Text("TimeText"));
        // The score rises from 1 to 2 only when the shift ends, while the customer and the bread
        // on Counter2 are still present.
        Assert.Equal(2, State.currentScore);
        Assert.NotNull(EngineHost.Find("customer(Clone)"));
        Assert.Equal(Item.BREAD, counter2.currentItemHeld);
        // After this wait, customers are gone, the counter is emptied and the next-shift prompt
        // shows.
        Play("wait 60");
        Assert.Null(EngineHost.Find("customer(Clone)"));
        Assert.Equal(Item.NONE, counter2.currentItemHeld);
        Assert.Equal("Press enter when ready", Text("TimeText"));
    }

    // Ending a shift early passes the day then; its timer no longer ends the next shift.
    [Fact]
    public void EndingAShiftEarlyStopsItsDayTimer()
    {
        StartGame();
        Play("Return", "wait 5", "Return");
        Assert.Equal(2, State.currentScore);
        // The first 60 s wait passes the cleanup and Return starts a new shift. A score still at 2
        // after another 60 s shows the old shift's timer did not end this one.
        Play("wait 60", "Return", "wait 60");
        Assert.Equal("4:00 pm", Text("TimeText"));
        Assert.Equal(2, State.currentScore);
    }

    [Fact]
    public void ServingPaysOrCostsAndCustomersLeave()
    {
        BuyHotdogKitchen();
        Play("Return", "RightArrow", "DownArrow", "DownArrow", "wait 8.5");
        GameObject waiting = Customer(0);
        // Putting customer 1's own recipe in the hat makes the following Space a correct serve.
        State.setItemInHat(Customer(1).GetComponent<CustomerController>().recipe);
        Play("Space");
        // $25 left + $5.50 base + $0 bonus + $5.45 tip (served 0.5 s into the 60 s wait)
        Assert.Equal("$35.95", Text("MoneyText"));
        Assert.Equal("10 prestige", Text("PrestigeText"));
        Assert.Equal(1, Sounds("money"));
        Play("wait 9.5");
        // A wrong item drops prestige from 10 to 5 and plays the error sound, and customer 1
        // leaves anyway.
        State.setItemInHat(Item.BREAD);
        Play("Space");
        Assert.Equal("5 prestige", Text("PrestigeText"));
        Assert.Equal(1, Sounds("error"));
        Assert.True(Customer(1) == null);
        // Customer 0 is still there after 38.5 s and gone one second later, which brackets when an
        // unserved customer leaves.
        Play("wait 38.5");
        Assert.True(waiting != null);
        Play("wait 1");
        Assert.True(waiting == null);
    }

    [Fact]
    public void DinnerRush()
    {
        StartGame();
        // A chance of 101 makes the rush occur in this run, as the following asserts require.
        Managers<EventManager>().dinnerRushChance = 101;
        Play("Return", "wait 83");
        Assert.Equal("5:55 pm", Text("TimeText"));
        Assert.DoesNotContain("Dinner Rush", EngineHost.View());
        Play("wait 1");
        Assert.Contains("EventText: Event: Dinner Rush", EngineHost.View());
        // The customer rate stays at 1 from the rush's 5:55 pm start through 11 more seconds and
        // becomes 10 only at 7:00 pm.
        Assert.Equal(1, State.customerRate);
        Play("wait 11");
        Assert.Equal(1, State.customerRate);
        Play("wait 1");
        Assert.Equal("7:00 pm", Text("TimeText"));
        Assert.Equal(10, State.customerRate);
    }

    static void ReachGoal()
    {
        StartGame();
        // Setting the goal to 10 and then adding 10 prestige meets it, and the half-second wait
        // lets the end screen appear.
        State.endGameGoal = 10;
        State.adjustPresitge(10);
        Play("wait 0.5");
    }

    [Fact]
    public void GoalEndsTheGame()
    {
        ReachGoal();
        Assert.Equal("10 prestige reached in 1 day", Text("EndText"));
        Assert.True(EngineHost.Find("SkyConfetti").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(EngineHost.Find("ConfettiCannon").GetComponent<ParticleSystem>().isPlaying);
        foreach (string hud in new[] { "TimeText", "MoneyText", "PrestigeText" })
            Assert.False(EngineHost.Find(hud).GetComponent<Text>().enabled);
        Assert.False(Shown("CurrentItemPanel"));
        Assert.Equal(Color.yellow, ColorOf("MainMenuButton"));
        Play("Return");
        Assert.True(Shown("StartButton"));
        // Reaching the goal again from the main menu checks the second button on the end panel.
        ReachGoal();
        Play("RightArrow");
        Assert.Equal(Color.yellow, ColorOf("SubmitScoreButton"));
        Play("Return");
        Assert.True(Shown("SubmitScorePanel"));
        Assert.False(Shown("EndGamePanel"));
    }

    [Fact]
    public void ScoreSubmission()
    {
        string before = Environment.GetEnvironmentVariable("LEADERBOARD_URL");
        try
        {
            Environment.SetEnvironmentVariable("LEADERBOARD_URL", LeaderboardStandIn.Start());
            ReachGoal();
            // The first submit with an empty name and the one with "chef*" both leave the submit
            // panel open.
            Play("click SubmitScoreButton", "click AddScoreButton", "type chef*", "click AddScoreButton");
            Assert.True(Shown("SubmitScorePanel"));
            Assert.False(Shown("SubmittingPanel"));
            Play("type chef", "click AddScoreButton", "wait 2.4");
            Assert.Equal("Submitting...", Text("LoadingText"));
            Play("wait 0.2");
            Assert.Equal("Submitted", Text("LoadingText"));
            Play("wait 1");
            Assert.True(Shown("StartButton"));
            // Three down arrows and Return select the leaderboard, whose first row shows the
            // submitted name.
            Play("DownArrow", "DownArrow", "DownArrow", "Return");
            Assert.Equal("1. chef - 1 days", Text("LeaderboardRow1"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("LEADERBOARD_URL", before);
        }
    }

    [Fact]
    public void StreetTraffic()
    {
        StartGame();
        GameObject car = EngineHost.Find("Car"), walker = EngineHost.Find("Walker");
        Vector3 carAt = car.transform.position, walkerAt = walker.transform.position;
        Play("wait 1");
        // Per second, the car's z falls by 5 and the walker's rises by 2, compared to 2 decimal
        // places.
        Assert.Equal(carAt.z - 5, car.transform.position.z, 2);
        Assert.Equal(walkerAt.z + 2, walker.transform.position.z, 2);
        Play("wait 3");
        Assert.Null(EngineHost.Find("Car"));
        Assert.NotNull(EngineHost.Find("Walker"));
        // The car is gone after 4 s, while the walker lasts until somewhere between 4 s and 8 s.
        Play("wait 4");
        Assert.Null(EngineHost.Find("Walker"));
    }
}
