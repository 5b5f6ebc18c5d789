/*
 * Works out what the hat and a counter hold after the chef uses an item on the counter: taking
 * from a crate, starting to chop, or combining two items into a dish. Anything else comes back
 * unchanged, and PlayerManager then swaps the two.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Maps the hat item and a counter item to the pair they become after a use, by looking them up in
/// three static tables in a fixed order. A crate gives out its ingredient and stays put, and a
/// choppable ingredient turns a chopping station into its chopping state. Any pair found in the
/// combinations table becomes one dish on the counter and empties the hat. The tables are built
/// once in the static constructor, and getNewItemState only reads them.
/// </summary>
public class ItemInteractions : MonoBehaviour {

    // crate -> ingredient
    private static Dictionary<Item, Item> crates = new Dictionary<Item, Item> {
        { Item.HOT_DOG_CRATE, Item.UNCOOKED_DOG },
        { Item.BREAD_CRATE, Item.BREAD },
        { Item.POTATO_CRATE, Item.POTATO },
        { Item.LETTUCE_CRATE, Item.LETTUCE },
        { Item.TOMATO_CRATE, Item.TOMATO },
        { Item.PATTY_CRATE, Item.UNCOOKED_PATTY },
        { Item.CHEESE_CRATE, Item.CHEESE },
        { Item.NOODLE_CRATE, Item.UNCOOKED_NOODLE },
        { Item.CHICKEN_CRATE, Item.RAW_CHICKEN }
    };

    // ingredient -> chopping station holding it
    private static Dictionary<Item, Item> choppable = new Dictionary<Item, Item> {
        { Item.POTATO, Item.CHOPPING_POTATO },
        { Item.LETTUCE, Item.CHOPPING_LETTUCE },
        { Item.TOMATO, Item.CHOPPING_TOMATO },
        { Item.UNCOOKED_PATTY, Item.CHOPPING_MEAT },
        { Item.CHEESE, Item.CHOPPING_CHEESE }
    };

    // two items -> dish, filled in both orders
    private static Dictionary<(Item, Item), Item> combinations = new Dictionary<(Item, Item), Item>();

    /// <summary>
    /// Runs once, before the class is first used. Each add writes both orders, and toppings can go
    /// on in either order: BUN_CHEESE with CHOPPED_LETTUCE and BUN_LETTUCE with CHOPPED_CHEESE both
    /// give BUN_CHEESE_LETTUCE.
    /// </summary>
    static ItemInteractions() {
        // hot dog and buns
        add(Item.BREAD, Item.COOKED_DOG, Item.DOG_BUN);
        add(Item.BREAD, Item.CHOPPED_LETTUCE, Item.BUN_LETTUCE);
        add(Item.BREAD, Item.CHOPPED_TOMATO, Item.BUN_TOMATO);
        add(Item.BREAD, Item.CHOPPED_CHEESE, Item.BUN_CHEESE);
        add(Item.BUN_CHEESE, Item.CHOPPED_LETTUCE, Item.BUN_CHEESE_LETTUCE);
        add(Item.BUN_LETTUCE, Item.CHOPPED_CHEESE, Item.BUN_CHEESE_LETTUCE);
        add(Item.BUN_CHEESE, Item.CHOPPED_TOMATO, Item.BUN_CHEESE_TOMATO);
        add(Item.BUN_TOMATO, Item.CHOPPED_CHEESE, Item.BUN_CHEESE_TOMATO);
        add(Item.BUN_LETTUCE, Item.CHOPPED_TOMATO, Item.BUN_LETTUCE_TOMATO);
        add(Item.BUN_TOMATO, Item.CHOPPED_LETTUCE, Item.BUN_LETTUCE_TOMATO);

        // burgers
        add(Item.BREAD, Item.COOKED_PATTY, Item.BURGER);
        add(Item.BUN_CHEESE, Item.COOKED_PATTY, Item.CHEESE_BURGER);
        add(Item.BUN_TOMATO, Item.COOKED_PATTY, Item.BURGER_TOMATO);
        add(Item.BUN_LETTUCE, Item.COOKED_PATTY, Item.BURGER_LETTUCE);
        add(Item.BUN_CHEESE_LETTUCE, Item.COOKED_PATTY, Item.BURGER_LETTUCE_CHEESE);
        add(Item.BUN_CHEESE_TOMATO, Item.COOKED_PATTY, Item.BURGER_TOMATO_CHEESE);
        add(Item.BUN_LETTUCE_TOMATO, Item.COOKED_PATTY, Item.BURGER_TOMATO_LETTUCE);
        // A finished burger can still take toppings, so BURGER with CHOPPED_CHEESE reaches
        // CHEESE_BURGER, the same dish as BUN_CHEESE with COOKED_PATTY.
        add(Item.BURGER, Item.CHOPPED_CHEESE, Item.CHEESE_BURGER);
        add(Item.BURGER, Item.CHOPPED_TOMATO, Item.BURGER_TOMATO);
        add(Item.BURGER, Item.CHOPPED_LETTUCE, Item.BURGER_LETTUCE);
        add(Item.CHEESE_BURGER, Item.CHOPPED_LETTUCE, Item.BURGER_LETTUCE_CHEESE);
        add(Item.CHEESE_BURGER, Item.CHOPPED_TOMATO, Item.BURGER_TOMATO_CHEESE);
        add(Item.BURGER_TOMATO, Item.CHOPPED_CHEESE, Item.BURGER_TOMATO_CHEESE);
        add(Item.BURGER_TOMATO, Item.CHOPPED_LETTUCE, Item.BURGER_TOMATO_LETTUCE);
        add(Item.BURGER_LETTUCE, Item.CHOPPED_CHEESE, Item.BURGER_LETTUCE_CHEESE);
        add(Item.BURGER_LETTUCE, Item.CHOPPED_TOMATO, Item.BURGER_TOMATO_LETTUCE);

        // chicken sandwiches
        add(Item.BREAD, Item.COOKED_CHICKEN, Item.CHICKEN_SANDWICH);
        add(Item.BUN_CHEESE, Item.COOKED_CHICKEN, Item.CHICKEN_CHEESE_SANDWICH);
        add(Item.BUN_TOMATO, Item.COOKED_CHICKEN, Item.CHICKEN_TOMATO_SANDWICH);
        add(Item.BUN_LETTUCE, Item.COOKED_CHICKEN, Item.CHICKEN_LETTUCE_SANDWICH);
        add(Item.BUN_CHEESE_LETTUCE, Item.COOKED_CHICKEN, Item.CHICKEN_LETTUCE_CHEESE_SANDWICH);
        add(Item.BUN_CHEESE_TOMATO, Item.COOKED_CHICKEN, Item.CHICKEN_TOMATO_CHEESE_SANDWICH);
        add(Item.BUN_LETTUCE_TOMATO, Item.COOKED_CHICKEN, Item.CHICKEN_TOMATO_LETTUCE_SANDWICH);
        add(Item.CHICKEN_SANDWICH, Item.CHOPPED_CHEESE, Item.CHICKEN_CHEESE_SANDWICH);
        add(Item.CHICKEN_SANDWICH, Item.CHOPPED_TOMATO, Item.CHICKEN_TOMATO_SANDWICH);
        add(Item.CHICKEN_SANDWICH, Item.CHOPPED_LETTUCE, Item.CHICKEN_LETTUCE_SANDWICH);
        add(Item.CHICKEN_CHEESE_SANDWICH, Item.CHOPPED_LETTUCE, Item.CHICKEN_LETTUCE_CHEESE_SANDWICH);
        add(Item.CHICKEN_CHEESE_SANDWICH, Item.CHOPPED_TOMATO, Item.CHICKEN_TOMATO_CHEESE_SANDWICH);
        add(Item.CHICKEN_TOMATO_SANDWICH, Item.CHOPPED_CHEESE, Item.CHICKEN_TOMATO_CHEESE_SANDWICH);
        add(Item.CHICKEN_TOMATO_SANDWICH, Item.CHOPPED_LETTUCE, Item.CHICKEN_TOMATO_LETTUCE_SANDWICH);
        add(Item.CHICKEN_LETTUCE_SANDWICH, Item.CHOPPED_CHEESE, Item.CHICKEN_LETTUCE_CHEESE_SANDWICH);
        add(Item.CHICKEN_LETTUCE_SANDWICH, Item.CHOPPED_TOMATO, Item.CHICKEN_TOMATO_LETTUCE_SANDWICH);

        // salads
        add(Item.CHOPPED_LETTUCE, Item.CHOPPED_TOMATO, Item.SALAD_TOMATO);
        add(Item.CHOPPED_LETTUCE, Item.CHOPPED_CHEESE, Item.SALAD_CHEESE);
        add(Item.SALAD_TOMATO, Item.CHOPPED_CHEESE, Item.SALAD_CHEESE_TOMATO);
        add(Item.SALAD_CHEESE, Item.CHOPPED_TOMATO, Item.SALAD_CHEESE_TOMATO);

        // pasta
        add(Item.COOKED_NOODLE, Item.CHOPPED_CHEESE, Item.MAC_AND_CHEESE);
        add(Item.CHOPPED_MEAT, Item.CHOPPED_TOMATO, Item.UNCOOKED_SPAGHETTI_SAUCE);
        add(Item.COOKED_CHOPPED_MEAT, Item.CHOPPED_TOMATO, Item.COOKED_SPAGHETTI_SAUCE);
        // Spaghetti takes the cooked sauce, which itself needs COOKED_CHOPPED_MEAT; raw
        // CHOPPED_MEAT with tomato gives only UNCOOKED_SPAGHETTI_SAUCE.
        add(Item.COOKED_NOODLE, Item.COOKED_SPAGHETTI_SAUCE, Item.SPAGHETTI);

        // chicken parmesan
        add(Item.COOKED_CHICKEN, Item.CHOPPED_CHEESE, Item.COOKED_CHICKEN_CHEESE);
        add(Item.COOKED_CHICKEN, Item.CHOPPED_TOMATO, Item.COOKED_CHICKEN_TOMATO);
        // Chicken parmesan can be reached from either half-step, cheese first or tomato first.
        add(Item.COOKED_CHICKEN_CHEESE, Item.CHOPPED_TOMATO, Item.CHICKEN_PARMESAN);
        add(Item.COOKED_CHICKEN_TOMATO, Item.CHOPPED_CHEESE, Item.CHICKEN_PARMESAN);
    }

    private static void add(Item first, Item second, Item result) {
        // The indexer overwrites instead of throwing, so a pair added twice keeps its last result,
        // and add(x, x) writes the same key twice without error.
        combinations[(first, second)] = result;
        combinations[(second, first)] = result;
    }

    /// <summary>
    /// The checks run in order and the first match wins. NONE on BREAD_CRATE gives (BREAD,
    /// BREAD_CRATE), and the crate stays. POTATO on CHOPPING_STATION gives (NONE, CHOPPING_POTATO).
    /// COOKED_DOG on BREAD gives (NONE, DOG_BUN). CHEESE_BURGER on CHOPPING_STATION matches no
    /// table and comes back unchanged.
    /// </summary>
    public ItemState getNewItemState(Item held, Item counter) {
        // take an ingredient from a crate
        if (held == Item.NONE && crates.ContainsKey(counter)) {
            // The hat must be empty: holding anything on a crate skips this step, and the pair can
            // still fall through to a combination or come back unchanged.
            return new ItemState(crates[counter], counter);
        }
        // put an ingredient on the chopping station
        if (counter == Item.CHOPPING_STATION && choppable.ContainsKey(held)) {
            // The hat is emptied, and the counter becomes the station's chopping state for that
            // ingredient.
            return new ItemState(Item.NONE, choppable[held]);
        }
        // combine into a dish
        Item dish;
        if (combinations.TryGetValue((held, counter), out dish)) {
            return new ItemState(Item.NONE, dish);
        }
        // No table matched, for example an empty hat on a plain counter, so the caller gets the
        // same two items back.
        return new ItemState(held, counter);
    }
}
