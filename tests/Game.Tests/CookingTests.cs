/*
 * Drives whole kitchen scenarios by passing key presses, waits and clicks to Play, then checks
 * what the chef holds (Hat), what each counter holds, the oven's mesh name, shown text and sound
 * counts. Each test builds its kitchen with Kitchen, which buys and places the items, and then
 * moves only through Go. Go keeps the counter index in the field at in step with the strafes it
 * plays, so every move has to go through it.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CookingTests : GameTest
{
    static readonly string[] Apps = { "Counter", "Knife", "Oven", "Fryer" }, Food = { "Hotdogs", "Bread", "Lettuce", "Tomato", "Potatoes" };
    /// <summary>
    /// Counter the chef stands at, as Go sees it; xUnit makes a new instance for each test, so it
    /// starts at 0, the counter Kitchen leaves the chef facing.
    /// </summary>
    int at;

    // Buys each item at the phone and puts it on the next counter from Counter0 (the oven on the
    // floor at (-6,0,2)), then starts a shift with the chef facing Counter0.
    void Kitchen(params string[] items)
    {
        StartGame();
        Play("LeftArrow", "LeftArrow");
        int next = 0;
        foreach (string item in items)
        {
            bool food = !Apps.Contains(item);
            // Buy is passed a 1-based place in the list, so Potatoes, at index 4 in Food, passes
            // 5. The oven takes no counter, so with Oven, Hotdogs, Bread the hotdogs go to
            // Counter0 and the bread to Counter1.
            Buy(food, Array.IndexOf(food ? Food : Apps, item) + 1);
            if (item == "Oven") Play("LeftShift UpArrow", "Space", "LeftShift DownArrow");
            else { Go(next++); Play("Space"); Go(0); Play("DownArrow", "LeftArrow"); }
        }
        Play("Return");
        Go(0);
    }

    // Faces the counter row and strafes to Counter<counter>.
    void Go(int counter)
    {
        Play("UpArrow");
        // At most one of the two loops runs, and each strafe moves one counter, so going from 3 to
        // 1 plays two left strafes.
        for (; at < counter; at++) Play("LeftShift RightArrow");
        for (; at > counter; at--) Play("LeftShift LeftArrow");
    }

    void Chop()
    {
        // Needs the knife on Counter0 and potatoes on Counter1, as Kitchen("Knife", "Potatoes",
        // ...) leaves them; the first Space on Counter0 sets the potato down and the next five
        // chop it, so the chef ends up holding the chopped potato.
        Go(1);
        Play("Space");
        Go(0);
        Play("Space", "Space", "Space", "Space", "Space", "Space");
    }

    static Item Hat => State.currentHatItem;
    static Item On(int counter) => EngineHost.Find("Counter" + counter).GetComponent<CounterController>().currentItemHeld;
    static string OvenMesh => GameObject.FindGameObjectWithTag("Oven").GetComponent<MeshFilter>().mesh.name;

    [Fact]
    public void CombiningBreadWithACookedDogMakesADogBun()
    {
        Kitchen("Oven", "Hotdogs", "Bread");
        Go(1);
        Play("Space");
        Go(2);
        Play("Space");
        Assert.Equal(Item.BREAD, On(2));
        Go(0);
        // Takes the dog from Counter0, puts it in the oven to its left and takes it out 5 s later,
        // once it has cooked.
        Play("Space", "LeftArrow", "Space", "wait 5", "Space");
        Assert.Equal(Item.COOKED_DOG, Hat);
        Go(2);
        Play("Space");
        Assert.Equal(Item.DOG_BUN, On(2));
        Assert.Contains("hotdogWithBun(Clone) (0, 1, 4)", EngineHost.View());
        Assert.Equal(Item.NONE, Hat);
    }

    [Fact]
    public void FiveChopsGiveTheChoppedItem()
    {
        Kitchen("Knife", "Potatoes");
        Go(1);
        Play("Space");
        Go(0);
        Play("Space");
        Assert.Equal(Item.CHOPPING_POTATO, On(0));
        // Four chops leave the hand empty and the fifth yields the item, so the chop count goes
        // from 4 to 5.
        Play("Space", "Space", "Space", "Space");
        Assert.Equal(Item.NONE, Hat);
        Assert.Equal(4, Sounds("chop"));
        Play("Space");
        Assert.Equal(Item.CHOPPED_POTATO, Hat);
        Assert.Equal("Chopped Potato", Text("CurrentItemText"));
        Assert.Equal(5, Sounds("chop"));
        Assert.Equal(Item.CHOPPING_STATION, On(0));
    }

    [Fact]
    public void OvenCooksBlinksBurnsAndCombinesOnRemoval()
    {
        Kitchen("Oven", "Hotdogs", "Bread");
        Play("Space", "LeftArrow", "Space");
        Assert.Equal("ovenCooking", OvenMesh);
        Assert.Equal(Item.NONE, Hat);
        // Cooking ends between 4 and 5 s: there is no done sound after 4 s and one after the next
        // second.
        Play("wait 4");
        Assert.Equal(0, Sounds("doneCooking"));
        Play("wait 1");
        Assert.Equal(1, Sounds("doneCooking"));
        Assert.Equal("ovenDone", OvenMesh);
        // Steps one frame per element, up to 15 frames, and passes on the first frame whose view
        // shows the blink sprite.
        Assert.Contains(Enumerable.Range(0, 15), _ => { EngineHost.Step(); return EngineHost.View().Contains("sprite blink"); });
        Play("Space");
        Assert.Equal(Item.COOKED_DOG, Hat);
        Assert.Equal("ovenOff", OvenMesh);
        Go(2);
        Play("Space");
        Go(0);
        Play("Space", "LeftArrow", "Space", "wait 10", "Space");
        Assert.Equal(Item.BURNT, Hat);
        Go(3);
        Play("Space");
        Go(0);
        Play("Space", "LeftArrow", "Space");
        Go(1);
        Play("Space");
        Go(0);
        // Taking the dog out while holding bread gives the dog bun at once, and the oven goes back
        // to off.
        Play("LeftArrow", "wait 4", "Space");
        Assert.Equal(Item.DOG_BUN, Hat);
        Assert.Equal("ovenOff", OvenMesh);
    }

    [Fact]
    public void DeepFryerFriesAndBurns()
    {
        Kitchen("Knife", "Potatoes", "Fryer");
        Chop();
        Assert.Equal(Item.CHOPPED_POTATO, Hat);
        Go(2);
        // The fries are not done at 4 s, so this Space takes nothing; at 5 s the next Space gives
        // fries.
        Play("Space", "wait 4", "Space");
        Assert.Equal(Item.NONE, Hat);
        Play("wait 1", "Space");
        Assert.Equal(Item.FRENCH_FRIES, Hat);
        Go(3);
        Play("Space");
        Chop();
        Go(2);
        Play("Space", "wait 10", "Space");
        Assert.Equal(Item.BURNT, Hat);
    }

    [Fact]
    public void KitchenResetStopsTheFryersBurnWait()
    {
        Kitchen("Knife", "Potatoes", "Fryer");
        State.fryerTime = 40;
        // The shift ends at once; its customer leaves at 60 s, while the fries wait to burn.
        Play("Return");
        Chop();
        Go(2);
        Play("Space", "wait 55");
        Assert.Equal("Press enter when ready", Text("TimeText"));
        Play("Return");
        Chop();
        Go(2);
        // 41 s is past the 40 s fryer time set above, yet fries are expected, so a burn wait left
        // from the first shift, where fries sat for 55 s, must not carry into this one.
        Play("Space", "wait 41", "Space");
        Assert.Equal(Item.FRENCH_FRIES, Hat);
    }

    [Fact]
    public void SoundEffectsPlayOnActionsAndAreSilentWhenOff()
    {
        Kitchen("Oven", "Hotdogs", "Bread");
        // the served dog bun ends the game, whose end panel leads back to the main menu
        State.endGameGoal = 1;
        // The moves played by Kitchen have already made movement sounds.
        Assert.NotEqual(0, Sounds("movement"));
        Play("Space", "LeftArrow", "Space");
        Go(1);
        // bread is the wrong dish for the first customer
        Play("Space", "DownArrow", "DownArrow", "Space");
        Assert.Equal(1, Sounds("error"));
        Play("UpArrow", "UpArrow", "Space");
        Go(2);
        Play("Space");
        Go(0);
        Play("LeftArrow", "Space");
        Assert.Equal(1, Sounds("doneCooking"));
        int puts = Sounds("putDown");
        Go(2);
        Play("Space", "E");
        Assert.Equal(puts + 1, Sounds("putDown"));
        Go(1);
        Play("DownArrow", "DownArrow", "Space");
        Assert.Equal(1, Sounds("money"));
        Play("click MainMenuButton", "click OptionsButton", "click SoundButton", "click ExitOptionsButton");
        StartGame();
        int moves = Sounds("movement");
        Play("LeftArrow");
        // A precision of 1 compares to one decimal place; the chef still moves after sound was
        // switched off in the options, but no movement sound plays.
        Assert.Equal(-2, Chef.x, 1);
        Assert.Equal(moves, Sounds("movement"));
    }
}
