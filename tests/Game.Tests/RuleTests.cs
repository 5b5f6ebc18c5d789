/*
 * Calls the game's managers directly, rather than playing keys, to pin down the rules: which item
 * pairs combine, how items are grouped for cooking, frying, chopping and trashing, how cents carry
 * into dollars, when the game ends, how customers fill slots and pay, what a purchase needs, and
 * when the dinner rush starts. Each test calls StartGame first, then reads or sets state through
 * Managers and State. Several assertions include the input item in the compared tuples, so a
 * failure names the case that broke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Item;

public class RuleTests : GameTest
{
    /// <summary>
    /// Checks getNewItemState for one held and counter pair; both inputs sit in both tuples, so a
    /// mismatch shows which pair failed.
    /// </summary>
    static void Gives(Item held, Item counter, Item newHeld, Item newCounter)
    {
        ItemState s = Managers<ItemInteractions>().getNewItemState(held, counter);
        Assert.Equal((held, counter, newHeld, newCounter), (held, counter, s.heldItem, s.counterItem));
    }

    [Fact]
    public void ItemInteractionCases()
    {
        StartGame();
        // The two arrays pair up by index: each crate on a counter gives its matching raw food to
        // an empty hat and stays a crate.
        Item[] crates = { HOT_DOG_CRATE, BREAD_CRATE, POTATO_CRATE, LETTUCE_CRATE, TOMATO_CRATE, PATTY_CRATE, CHEESE_CRATE, NOODLE_CRATE, CHICKEN_CRATE };
        Item[] food = { UNCOOKED_DOG, BREAD, POTATO, LETTUCE, TOMATO, UNCOOKED_PATTY, CHEESE, UNCOOKED_NOODLE, RAW_CHICKEN };
        for (int i = 0; i < crates.Length; i++) Gives(NONE, crates[i], food[i], crates[i]);

        Item[] choppable = { POTATO, LETTUCE, TOMATO, UNCOOKED_PATTY, CHEESE };
        Item[] chopping = { CHOPPING_POTATO, CHOPPING_LETTUCE, CHOPPING_TOMATO, CHOPPING_MEAT, CHOPPING_CHEESE };
        // Choppable food held at a chopping station leaves the hat empty and turns the station
        // into the matching chopping state.
        for (int i = 0; i < choppable.Length; i++) Gives(choppable[i], CHOPPING_STATION, NONE, chopping[i]);

        // index = toppings held, as bits: cheese 1, lettuce 2, tomato 4
        Item[] bun = { BREAD, BUN_CHEESE, BUN_LETTUCE, BUN_CHEESE_LETTUCE, BUN_TOMATO, BUN_CHEESE_TOMATO, BUN_LETTUCE_TOMATO };
        Item[] burger = { BURGER, CHEESE_BURGER, BURGER_LETTUCE, BURGER_LETTUCE_CHEESE, BURGER_TOMATO, BURGER_TOMATO_CHEESE, BURGER_TOMATO_LETTUCE };
        Item[] sandwich = { CHICKEN_SANDWICH, CHICKEN_CHEESE_SANDWICH, CHICKEN_LETTUCE_SANDWICH, CHICKEN_LETTUCE_CHEESE_SANDWICH,
                            CHICKEN_TOMATO_SANDWICH, CHICKEN_TOMATO_CHEESE_SANDWICH, CHICKEN_TOMATO_LETTUCE_SANDWICH };
        Item[] topping = { CHOPPED_CHEESE, CHOPPED_LETTUCE, CHOPPED_TOMATO };
        var combos = new List<(Item, Item, Item)> {
            (BREAD, COOKED_DOG, DOG_BUN), (CHOPPED_LETTUCE, CHOPPED_TOMATO, SALAD_TOMATO), (CHOPPED_LETTUCE, CHOPPED_CHEESE, SALAD_CHEESE),
            (SALAD_TOMATO, CHOPPED_CHEESE, SALAD_CHEESE_TOMATO), (SALAD_CHEESE, CHOPPED_TOMATO, SALAD_CHEESE_TOMATO),
            (COOKED_NOODLE, CHOPPED_CHEESE, MAC_AND_CHEESE), (CHOPPED_MEAT, CHOPPED_TOMATO, UNCOOKED_SPAGHETTI_SAUCE),
            (COOKED_CHOPPED_MEAT, CHOPPED_TOMATO, COOKED_SPAGHETTI_SAUCE), (COOKED_NOODLE, COOKED_SPAGHETTI_SAUCE, SPAGHETTI),
            (COOKED_CHICKEN, CHOPPED_CHEESE, COOKED_CHICKEN_CHEESE), (COOKED_CHICKEN, CHOPPED_TOMATO, COOKED_CHICKEN_TOMATO),
            (COOKED_CHICKEN_CHEESE, CHOPPED_TOMATO, CHICKEN_PARMESAN), (COOKED_CHICKEN_TOMATO, CHOPPED_CHEESE, CHICKEN_PARMESAN) };
        // For each topping set m from 0 to 6, a bun with a cooked patty or cooked chicken becomes
        // the burger or sandwich with the same toppings, and any kind takes a topping whose bit is
        // not yet in m. 1 << t binds before & and |. The bound (m | 1 << t) < 7 skips 7, all three
        // toppings, which none of the arrays holds. Example: m = 1 (cheese) with t = 1 (lettuce)
        // gives 1 | 2 = 3, so BUN_CHEESE with CHOPPED_LETTUCE makes BUN_CHEESE_LETTUCE; m = 3 with
        // t = 2 gives 7 and is skipped.
        for (int m = 0; m < 7; m++)
        {
            combos.Add((bun[m], COOKED_PATTY, burger[m]));
            combos.Add((bun[m], COOKED_CHICKEN, sandwich[m]));
            for (int t = 0; t < 3; t++)
                if ((m & 1 << t) == 0 && (m | 1 << t) < 7)
                    foreach (Item[] kind in new[] { bun, burger, sandwich }) combos.Add((kind[m], topping[t], kind[m | 1 << t]));
        }
        // Each combination is checked in both orders, a held on b and b held on a, and each
        // expects an empty hat with the dish left on the counter.
        foreach (var (a, b, dish) in combos)
        {
            Gives(a, b, NONE, dish);
            Gives(b, a, NONE, dish);
        }

        // Pairs with no rule leave both items as they were: a whole tomato with bread, an empty
        // hat at a bare counter, food at the wrong crate, bread at a chopping station, and two of
        // the same chopped topping.
        Gives(BREAD, TOMATO, BREAD, TOMATO);
        Gives(NONE, COUNTER, NONE, COUNTER);
        Gives(TOMATO, BREAD_CRATE, TOMATO, BREAD_CRATE);
        Gives(BREAD, CHOPPING_STATION, BREAD, CHOPPING_STATION);
        Gives(CHOPPED_TOMATO, CHOPPED_TOMATO, CHOPPED_TOMATO, CHOPPED_TOMATO);
    }

    [Fact]
    public void ItemGroupsAndCookingMaps()
    {
        StartGame();
        ItemManager items = Managers<ItemManager>();
        var cooked = new Dictionary<Item, Item> {
            [UNCOOKED_DOG] = COOKED_DOG, [UNCOOKED_PATTY] = COOKED_PATTY, [UNCOOKED_NOODLE] = COOKED_NOODLE, [CHOPPED_MEAT] = COOKED_CHOPPED_MEAT,
            [UNCOOKED_SPAGHETTI_SAUCE] = COOKED_SPAGHETTI_SAUCE, [RAW_CHICKEN] = COOKED_CHICKEN, [BUN_CHEESE] = GRILLED_CHEESE };
        // Raw chicken appears in both maps, cooking to COOKED_CHICKEN and frying to FRIED_CHICKEN;
        // BUN_CHEESE cooks to GRILLED_CHEESE.
        var fried = new Dictionary<Item, Item> { [CHOPPED_POTATO] = FRENCH_FRIES, [RAW_CHICKEN] = FRIED_CHICKEN };
        Item[] standAlone = { COUNTER, PHONE, TRASH_CAN, OVEN, OVEN_DONE };
        Item[] chopping = { CHOPPING_POTATO, CHOPPING_LETTUCE, CHOPPING_TOMATO, CHOPPING_MEAT, CHOPPING_CHEESE };
        Item[] chopped = { CHOPPED_POTATO, CHOPPED_LETTUCE, CHOPPED_TOMATO, CHOPPED_MEAT, CHOPPED_CHEESE };
        Item[] forbidden = { NONE, HOT_DOG_CRATE, BREAD_CRATE, POTATO_CRATE, LETTUCE_CRATE, TOMATO_CRATE, PATTY_CRATE, CHEESE_CRATE,
                             NOODLE_CRATE, CHICKEN_CRATE, COUNTER, CHOPPING_STATION, DEEP_FRYER, OVEN, OVEN_DONE, PHONE, TRASH_CAN };
        // Every Item except Max is checked against the maps. An item missing from a map expects
        // default(Item) from the Into method and false from the matching can method.
        foreach (Item i in Enum.GetValues<Item>().Where(i => i != Max))
        {
            Assert.Equal((i, cooked.GetValueOrDefault(i), cooked.ContainsKey(i), fried.GetValueOrDefault(i), fried.ContainsKey(i)),
                         (i, items.itemCookedInto(i), items.canItemBeCooked(i), items.itemFriedInto(i), items.canItemBeFried(i)));
            bool alone = standAlone.Contains(i);
            // Trashable items are exactly the stand-alone ones, leaving out the phone and the
            // trash can.
            Assert.Equal((i, alone, chopping.Contains(i), chopped.Contains(i), alone && i != PHONE && i != TRASH_CAN),
                         (i, items.isStandAloneItem(i), items.isOccupiedChoppingStation(i), items.isChoppedFood(i), items.canItemBeTrashed(i)));
            // holdingForbiddenItem reads the hat, so the hat is set to each item before asking;
            // crates, appliances, stations and an empty hat all count as forbidden.
            State.currentHatItem = i;
            Assert.Equal((i, forbidden.Contains(i)), (i, items.holdingForbiddenItem()));
        }
        // Bread with a cooked dog, and chopped cheese with cooked noodles, combine; a tomato or
        // NONE paired with a cooked dog gives NONE.
        Assert.Equal(DOG_BUN, items.ovenRemovalCombination(BREAD, COOKED_DOG));
        Assert.Equal(MAC_AND_CHEESE, items.ovenRemovalCombination(CHOPPED_CHEESE, COOKED_NOODLE));
        Assert.Equal(NONE, items.ovenRemovalCombination(TOMATO, COOKED_DOG));
        Assert.Equal(NONE, items.ovenRemovalCombination(NONE, COOKED_DOG));
    }

    [Fact]
    public void MoneyCarriesCents()
    {
        StartGame();
        Assert.Equal("$200.00", Text("MoneyText"));
        // Each step adds to the running total, and cents carry or borrow across 100. Adding 95
        // cents to 200.05 reaches 201.00; 1 dollar and 250 cents add 3.50 for 204.50; minus 75
        // cents borrows to 203.75; minus 1 dollar and 280 cents leaves 199.95.
        foreach (var (dollars, cents, shown) in new[] { (0, 5, "$200.05"), (0, 95, "$201.00"), (1, 250, "$204.50"), (0, -75, "$203.75"), (-1, -280, "$199.95") })
        {
            State.addMoney(dollars, cents);
            Assert.Equal(shown, Text("MoneyText"));
        }
        // The total is kept as 199 dollars and 95 cents, with the cent part below 100.
        Assert.Equal((199, 95), (State.dollarMoney, State.centMoney));
    }

    [Fact]
    public void EndGameTrigger()
    {
        StartGame();
        // Labels found in the engine's view while the game HUD is up.
        string[] hud = { "TimeText:", "MoneyText:", "PrestigeText:", "CurrentItemText:" };
        Assert.All(hud, h => Assert.Contains(h, EngineHost.View()));
        // The day count starts at 1 with the singular "day", and after dayPassed it reads "2
        // days".
        Assert.Equal("1 day", State.convertScoreToDays());
        State.dayPassed();
        Assert.Equal("2 days", State.convertScoreToDays());

        // Prestige of 99 does not end the game. One more point, reaching 100, ends it, shows the
        // panel, fires the confetti and hides the HUD.
        State.adjustPresitge(99);
        Assert.Equal(("99 prestige", false, false), (Text("PrestigeText"), State.gameOver, Shown("EndGamePanel")));
        State.adjustPresitge(1);
        Assert.Equal((true, true), (State.gameOver, Shown("EndGamePanel")));
        Assert.True(EngineHost.Find("ConfettiCannon").GetComponent<ParticleSystem>().isPlaying);
        Assert.All(hud, h => Assert.DoesNotContain(h, EngineHost.View()));

        // After game over, reaching 100 again does not reopen the hidden panel, and dayPassed no
        // longer advances the day count.
        State.endGamePanel.SetActive(false);
        State.adjustPresitge(-10);
        State.adjustPresitge(10);
        State.dayPassed();
        Assert.Equal((false, "2 days"), (Shown("EndGamePanel"), State.convertScoreToDays()));
    }

    [Fact]
    public void CustomerSlotsAndTurnInPay()
    {
        StartGame();
        CustomerManager customers = Managers<CustomerManager>();
        RecipeTurnInManager turnIn = Managers<RecipeTurnInManager>();
        // Counts customer instances by their lines in the engine view.
        Func<int> count = () => EngineHost.View().Split('\n').Count(l => l.StartsWith("customer(Clone)"));
        // With no recipe possible, addCustomer adds nobody.
        customers.addCustomer();
        Assert.Equal(0, count());

        Item[] kitchen = { CHEESE_CRATE, LETTUCE_CRATE, CHOPPING_STATION };
        // Cheese and lettuce crates plus a chopping station allow only SALAD_CHEESE once
        // updateRecipes runs, and the base price then reads $5.50.
        for (int i = 0; i < 3; i++) EngineHost.Find("Counter" + i).GetComponent<CounterController>().setCurrentItemHeld(kitchen[i]);
        Managers<MenuManager>().updateRecipes();
        Assert.Equal(new[] { SALAD_CHEESE }, Managers<MenuManager>().getPossibleRecipes());
        Assert.Equal("Base Price: $5.50", Text("BasePriceText"));
        // Four adds fill only three slots. Slot i stands at x = 2i - 2, that is -2, 0 and 2, on z
        // = -6, and each customer wants the one possible recipe.
        for (int i = 0; i < 4; i++) customers.addCustomer();
        Assert.Equal(3, count());
        for (int i = 0; i < 3; i++)
        {
            CustomerController c = customers.getControllerFromIdNumber(i);
            Assert.Equal((i, new Vector3(2 * i - 2, 0, -6), SALAD_CHEESE), (c.idNumber, c.transform.position, c.recipe));
        }

        // served at once: $5.50 + bonus $0.50 (one variant) + tip of the whole $5.50; prestige 10 + 10 * 0.5
        State.setItemInHat(SALAD_CHEESE);
        // The total of 5.50 + 0.50 + 5.50 = 11.50 lifts $200.00 to $211.50, and the dish leaves
        // the hat.
        turnIn.attemptTurnIn(0);
        Assert.Equal(("$211.50", 15, NONE), (Text("MoneyText"), State.prestige, State.currentHatItem));
        // until the frame ends the served customer still holds slot 0
        customers.addCustomer();
        Assert.False(customers.getControllerFromIdNumber(0) == null);
        // After Step the slot is free: two customers remain, and the next addCustomer fills it
        // again, making three.
        EngineHost.Step();
        Assert.True(customers.getControllerFromIdNumber(0) == null);
        Assert.Equal(2, count());
        customers.addCustomer();
        Assert.Equal(3, count());

        // two variants, served after 15 of 60 s: $5.50 + $1.00 + tip 5.50 * 0.75 = 4.125, paid $4.12
        customers.getControllerFromIdNumber(0).recipe = CHICKEN_PARMESAN;
        EngineHost.Wait(15);
        State.setItemInHat(CHICKEN_PARMESAN);
        turnIn.attemptTurnIn(0);
        // The sum 211.50 + 5.50 + 1.00 + 4.12 gives 222.12, and prestige rises by 20 to 35.
        Assert.Equal(("$222.12", 35), (Text("MoneyText"), State.prestige));

        // holding nothing, then a crate: no effect
        turnIn.attemptTurnIn(1);
        State.setItemInHat(CHEESE_CRATE);
        turnIn.attemptTurnIn(1);
        EngineHost.Step();
        Assert.Equal(("$222.12", 35, CHEESE_CRATE), (Text("MoneyText"), State.prestige, State.currentHatItem));
        // Customer 1 is still there after Step, so a failed turn-in removes nobody.
        Assert.False(customers.getControllerFromIdNumber(1) == null);
    }

    [Fact]
    public void PurchaseNeedsTheDollars()
    {
        StartGame();
        PurchasePanelManager shop = Managers<PurchasePanelManager>();
        // Opens the shop, passes row - 1 to adjustPanelPosition, then acts on the highlighted row.
        void Buy(int row)
        {
            shop.showPanel();
            shop.adjustPanelPosition(row - 1);
            shop.performPositionAction();
        }
        // The balance becomes 200.00 - 101 + 0.99 = 99.99, one cent short of the $100 oven in row
        // 3. The purchase is refused, the shop stays open and the hat stays empty.
        State.addMoney(-101, 99);
        Buy(3);
        Assert.Equal(("$99.99", NONE, true), (Text("MoneyText"), State.currentHatItem, Shown("BuyPanel")));
        // The $50 counter in row 1 is bought and the shop closes. Adding 50.01 makes exactly
        // 100.00, which buys the oven and leaves $0.00.
        Buy(1);
        Assert.Equal(("$49.99", COUNTER, false), (Text("MoneyText"), State.currentHatItem, Shown("BuyPanel")));
        State.addMoney(50, 1);
        Buy(3);
        Assert.Equal(("$0.00", OVEN, false), (Text("MoneyText"), State.currentHatItem, Shown("BuyPanel")));
    }

    [Fact]
    public void DinnerRush()
    {
        StartGame();
        EventManager events = Managers<EventManager>();
        UiManager ui = Managers<UiManager>();
        // Sets the rush chance and the hour shown, then runs one frame so EventManager reacts to
        // them.
        void At(int hour, float chance)
        {
            events.dinnerRushChance = chance;
            ui.hoursShown = hour;
            EngineHost.Step();
        }
        // Hour 6 with chance 0 brings no rush. A second frame at hour 6 with chance 101 still
        // brings none that day: the rate stays 10 and no EventText appears.
        At(6, 0);
        At(6, 101);
        Assert.Equal(10, State.customerRate);
        Assert.DoesNotContain("EventText:", EngineHost.View());

        // After hour 7, adjustCustomerRate(8) and a new day, hour 6 with chance 101 starts the
        // dinner rush. The rate drops to 1 and the event text shows; hour 7 then brings the 8
        // back.
        At(7, 101);
        State.adjustCustomerRate(8);
        events.startNewDay();
        At(6, 101);
        Assert.Equal(1, State.customerRate);
        Assert.Contains("EventText: Event: Dinner Rush", EngineHost.View());
        At(7, 101);
        Assert.Equal(8, State.customerRate);
    }
}
