/*
 * Plays the kitchen through the same key commands a player uses, then reads back the results: the
 * chef's position and facing, the phone shop, picking items up and putting them down, counters and
 * crates, the trash, and the recipe panel. Each test calls StartGame first. Several then walk to
 * the phone and call HotdogKitchen, so their later coordinates assume the layout that helper
 * leaves behind. Positions are compared within a tolerance because they are read back as floats.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class KitchenTests : GameTest
{
    /// <summary>
    /// Fails when p lies 0.1 or more from (x, 0, z); the message carries p, so a failed run shows
    /// where the chef actually stood.
    /// </summary>
    static void Near(float x, float z, Vector3 p) => Assert.True((p - new Vector3(x, 0, z)).magnitude < 0.1f, p.ToString());
    /// <summary>
    /// Returns the first object with the tag within 0.5 of (x, 0, z), or null when there is none;
    /// the null case lets a test check that a lifted object is gone.
    /// </summary>
    static GameObject At(string tag, float x, float z) =>
        GameObject.FindGameObjectsWithTag(tag).FirstOrDefault(g => (g.transform.position - new Vector3(x, 0, z)).magnitude < 0.5f);
    static CounterController Counter(string name) => EngineHost.Find(name).GetComponent<CounterController>();
    /// <summary>
    /// The chef's yaw in degrees, compared below to one decimal place: 90 facing right, 270 facing
    /// left, 0 facing forward.
    /// </summary>
    static float Turn => GameObject.FindGameObjectWithTag("Chef").transform.eulerAngles.y;
    /// <summary>
    /// Whether the Text component is enabled, unlike Shown, which only checks that the object can
    /// be found.
    /// </summary>
    static bool TextOn(string name) => EngineHost.Find(name).GetComponent<Text>().enabled;
    /// <summary>
    /// True when MenuManager lists the dish among the recipes the current kitchen allows.
    /// </summary>
    static bool CanMake(Item dish) => Managers<MenuManager>().getPossibleRecipes().Contains(dish);

    [Fact]
    public void ChefMovesTurnsStrafesAndIsBlockedByCounter()
    {
        StartGame();
        // One arrow press moves the chef 2 units from the origin and turns him toward the move.
        Walk("R");
        Near(2, 0, Chef);
        Assert.Equal(Vector3.right, State.currentFacingDirection);
        Assert.Equal(90, Turn, 1);
        Walk("L");
        Near(0, 0, Chef);
        Assert.Equal(270, Turn, 1);
        // LeftShift with an arrow strafes: the chef moves up to (0, 2) but keeps facing left at
        // yaw 270.
        Play("LeftShift UpArrow");
        Near(0, 2, Chef);
        Assert.Equal(Vector3.left, State.currentFacingDirection);
        Assert.Equal(270, Turn, 1);
        // Up again is blocked, so the chef stays at (0, 2), yet the facing still turns forward to
        // yaw 0.
        Walk("U");
        Near(0, 2, Chef);
        Assert.Equal(Vector3.forward, State.currentFacingDirection);
        Assert.Equal(0, Turn, 1);
    }

    [Fact]
    public void PhoneShopOpensSwitchesTabsMovesRowsBuysAndRefusesWhenShort()
    {
        StartGame();
        // Two left presses from the origin reach the phone, and Space opens the shop on its first
        // tab with row 1 highlighted.
        Play("LeftArrow", "LeftArrow", "Space");
        Assert.True(State.purchaseMenuOpen);
        Assert.Equal("Counter $50", Text("BuyRow1"));
        Assert.Equal(Color.yellow, ColorOf("BuyRow1"));
        Assert.Equal("$200.00", Text("BuyMoneyText"));
        // RightArrow switches to the food tab, which Buy relies on when FoodTab is not yet yellow.
        Play("RightArrow");
        Assert.Equal(Color.yellow, ColorOf("FoodTab"));
        Assert.Equal(new[] { "Hotdogs $50", "Bread $25", "Exit" }, new[] { Text("BuyRow1"), Text("BuyRow2"), Text("BuyRow10") });
        Play("DownArrow");
        Assert.Equal(Color.yellow, ColorOf("BuyRow2"));
        Assert.Equal(Color.grey, ColorOf("BuyRow1"));
        // Up from row 1 wraps around to the Exit row, BuyRow10.
        Play("UpArrow", "UpArrow");
        Assert.Equal(Color.yellow, ColorOf("BuyRow10"));
        // Space on Exit closes the shop without spending anything.
        Play("Space");
        Assert.False(Shown("BuyPanel"));
        Assert.False(State.purchaseMenuOpen);
        Assert.Equal("$200.00", Text("MoneyText"));

        // Before the kitchen exists nothing can be made. The kitchen costs $175 of the $200: oven
        // $100 in row 3, hot dogs $50, bread $25, which leaves $25.
        Assert.Empty(Managers<MenuManager>().getPossibleRecipes());
        HotdogKitchen();
        Assert.Equal("$25.00", Text("MoneyText"));
        Assert.Equal(Item.BREAD_CRATE, State.currentHatItem);
        Assert.Equal("Bread Crate", Text("CurrentItemText"));
        Assert.True(CanMake(Item.DOG_BUN));

        // Space sets the bread crate on Counter1, and LDL returns to the phone. The second Space
        // tries to buy the highlighted row, which $25 cannot pay for, so the shop stays open, the
        // hat stays empty and the money is unchanged.
        Play("Space");
        Walk("LDL");
        Play("Space", "Space");
        Assert.True(Shown("BuyPanel"));
        Assert.Equal("$25.00", Text("BuyMoneyText"));
        Assert.Equal(Item.NONE, State.currentHatItem);
        Assert.Equal(25, State.dollarMoney);
    }

    [Fact]
    public void StandAloneItemsArePutDownAndPickedUp()
    {
        StartGame();
        // E lifts the trash can, and its TrashCounter object disappears while it is carried.
        Walk("RR");
        Play("E");
        Assert.Equal(Item.TRASH_CAN, State.currentHatItem);
        Assert.Equal("Trash Can", Text("CurrentItemText"));
        Assert.False(Shown("TrashCounter"));
        // Facing down, Space sets the trash can onto the counter at (4, -4), which then holds it
        // as its item.
        Walk("D");
        Play("Space");
        Assert.Equal(Item.NONE, State.currentHatItem);
        Assert.Equal(Item.TRASH_CAN, At("counter", 4, -4).GetComponent<CounterController>().currentItemHeld);

        // Set down with Space, a bought counter becomes an empty counter at (-4, -4); E lifts it
        // again and leaves no counter on that spot.
        Walk("ULLLL");
        Buy(false, 1);
        Assert.Equal(Item.COUNTER, State.currentHatItem);
        Walk("D");
        Play("Space");
        Assert.Equal(Item.NONE, State.currentHatItem);
        Assert.Equal(Item.NONE, At("counter", -4, -4).GetComponent<CounterController>().currentItemHeld);
        Play("E");
        Assert.Equal(Item.COUNTER, State.currentHatItem);
        Assert.Null(At("counter", -4, -4));

        // Space puts the held counter back before the next purchase. The oven is then bought,
        // placed at (0, 0) with Space and lifted with E, after which no object tagged Oven
        // remains.
        Play("Space");
        Walk("UL");
        Buy(false, 3);
        Walk("R");
        Play("Space");
        Assert.NotNull(At("Oven", 0, 0));
        Assert.Equal(Item.NONE, State.currentHatItem);
        Play("E");
        Assert.Equal(Item.OVEN, State.currentHatItem);
        Assert.Equal("Oven", Text("CurrentItemText"));
        Assert.Null(GameObject.FindGameObjectWithTag("Oven"));
    }

    [Fact]
    public void CountersTakeGiveSwapAndCratesGiveOnlyDuringShift()
    {
        StartGame();
        Walk("LL");
        Buy(true, 1);
        Walk("U");
        Play("Space");
        CounterController counter = Counter("Counter0");
        Assert.Equal(Item.HOT_DOG_CRATE, counter.currentItemHeld);
        Assert.Equal(Item.NONE, State.currentHatItem);
        // An empty hat shows as an empty CurrentItemText string.
        Assert.Equal("", Text("CurrentItemText"));
        Play("E");
        Assert.Equal(Item.NONE, counter.currentItemHeld);
        Assert.Equal(Item.HOT_DOG_CRATE, State.currentHatItem);
        Assert.Equal("Hotdog Crate", Text("CurrentItemText"));

        // The crate is put back and Space is pressed again, but nothing comes out: before Return,
        // the crate hands out no raw hot dog.
        Play("Space", "Space");
        Assert.Equal(Item.NONE, State.currentHatItem);
        // After Return, Space takes a raw hot dog while the crate stays on the counter.
        Play("Return", "Space");
        Assert.Equal(Item.UNCOOKED_DOG, State.currentHatItem);
        Assert.Equal("Raw Hotdog", Text("CurrentItemText"));
        Assert.Equal(Item.HOT_DOG_CRATE, counter.currentItemHeld);
        // Holding the dog, Space at the crate's counter swaps the two items instead of combining
        // them.
        Play("Space");
        Assert.Equal(Item.HOT_DOG_CRATE, State.currentHatItem);
        Assert.Equal(Item.UNCOOKED_DOG, counter.currentItemHeld);
    }

    [Fact]
    public void TrashDiscardsFoodSellsBackAppliancesAndRefreshesRecipes()
    {
        StartGame();
        Walk("LL");
        HotdogKitchen();
        // Space sets the bread crate on Counter1 and Return starts the shift, so LU and Space take
        // a raw hot dog from Counter0's crate before DRRRR reaches the trash.
        Play("Space", "Return");
        Walk("LU");
        Play("Space");
        Walk("DRRRR");
        Assert.Equal(Item.UNCOOKED_DOG, State.currentHatItem);
        // Food thrown away earns nothing, so the money stays at $25.00.
        Play("Space");
        Assert.Equal(Item.NONE, State.currentHatItem);
        Assert.Equal("", Text("CurrentItemText"));
        Assert.Equal("$25.00", Text("MoneyText"));

        // The placed oven is lifted, and while it sits in the hat, dog buns are still listed as
        // possible.
        Walk("LLLLDD");
        Play("E");
        Assert.Equal(Item.OVEN, State.currentHatItem);
        Assert.True(CanMake(Item.DOG_BUN));
        Walk("URRRR");
        // Trashing the oven pays back its full $100, taking $25 to $125, and the dog bun drops off
        // the recipe list.
        Play("Space");
        Assert.Equal(Item.NONE, State.currentHatItem);
        Assert.Equal("$125.00", Text("MoneyText"));
        Assert.False(CanMake(Item.DOG_BUN));
    }

    [Fact]
    public void RecipePanelAndBasePriceFollowAppliances()
    {
        StartGame();
        // R toggles the recipe panel. With no appliances, the hot dog recipe text is disabled and
        // the base price is $5.00.
        Play("R");
        Assert.True(Shown("RecipePanel"));
        Assert.True(State.recipesOpen);
        Assert.False(TextOn("HotdogRecipeText"));
        Assert.Equal("Base Price: $5.00", Text("BasePriceText"));
        Play("R");
        Assert.False(Shown("RecipePanel"));

        Walk("LL");
        HotdogKitchen();
        // Once the bread crate is on Counter1, the hot dog recipe text is enabled and the base
        // price rises to $5.50.
        Play("Space", "R");
        Assert.True(TextOn("HotdogRecipeText"));
        Assert.Equal("Base Price: $5.50", Text("BasePriceText"));
    }
}
