/*
 * Pairs two Item references, the held one and the counter one, in a struct that is copied by
 * value.
 */
using UnityEngine;

/* Possible item states in the game, including:
 *      Current held item
 *      Current counter item
 */

public struct ItemState
{
    public Item heldItem;
    public Item counterItem;

    // Constructor
    public ItemState(Item heldItem, Item counterItem)
    {
        this.heldItem = heldItem;
        this.counterItem = counterItem;
    }
}
