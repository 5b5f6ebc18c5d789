/*
 * Fills a table of prices per Item in Awake; other components read itemPrices, which holds
 * thirteen entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class PriceManager : MonoBehaviour {

    /// <summary>
    /// Add throws on a duplicate key, so each Item may be listed once; indexing an unlisted Item
    /// throws KeyNotFoundException.
    /// </summary>
    public Dictionary<Item, int> itemPrices = new Dictionary<Item, int>();

	void Awake() {
        itemPrices.Add(Item.COUNTER, 50);
        itemPrices.Add(Item.OVEN, 100);
        itemPrices.Add(Item.DEEP_FRYER, 100);
        itemPrices.Add(Item.POTATO_CRATE, 50);
        itemPrices.Add(Item.CHOPPING_STATION, 50);
        itemPrices.Add(Item.BREAD_CRATE, 25);
        itemPrices.Add(Item.HOT_DOG_CRATE, 50);
        itemPrices.Add(Item.LETTUCE_CRATE, 50);
        itemPrices.Add(Item.TOMATO_CRATE, 50);
        itemPrices.Add(Item.PATTY_CRATE, 75);
        itemPrices.Add(Item.CHEESE_CRATE, 50);
        itemPrices.Add(Item.NOODLE_CRATE, 75);
        itemPrices.Add(Item.CHICKEN_CRATE, 100);
    }


}
