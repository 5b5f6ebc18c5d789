/*
 * Knows the groups items fall into (crates, appliances, stand-alone, chopping, chopped, food),
 * what the oven and the fryer turn an item into, and checks and resets the kitchen's counters
 * and appliances.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour {

    private StateManager stateManager;
    private PriceManager priceManager;
    private ItemInteractions itemInteractions;

    void Awake() {
        stateManager = gameObject.GetComponent<StateManager>();
        priceManager = gameObject.GetComponent<PriceManager>();
        itemInteractions = gameObject.GetComponent<ItemInteractions>();
    }

    public GameObject getItemInHat() {
        return GameObject.FindGameObjectWithTag("Hat");
    }

    // oven
    public bool canItemBeCooked(Item item) {
        return itemCookedInto(item) != Item.NONE;
    }

    public Item itemCookedInto(Item item) {
        switch (item) {
            case Item.UNCOOKED_DOG:
                return Item.COOKED_DOG;
            case Item.UNCOOKED_PATTY:
                return Item.COOKED_PATTY;
            case Item.UNCOOKED_NOODLE:
                return Item.COOKED_NOODLE;
            case Item.CHOPPED_MEAT:
                return Item.COOKED_CHOPPED_MEAT;
            case Item.UNCOOKED_SPAGHETTI_SAUCE:
                return Item.COOKED_SPAGHETTI_SAUCE;
            case Item.RAW_CHICKEN:
                return Item.COOKED_CHICKEN;
            case Item.BUN_CHEESE:
                return Item.GRILLED_CHEESE;
            default:
                return Item.NONE;
        }
    }

    // deep fryer
    public bool canItemBeFried(Item item) {
        return itemFriedInto(item) != Item.NONE;
    }

    public Item itemFriedInto(Item item) {
        switch (item) {
            case Item.CHOPPED_POTATO:
                return Item.FRENCH_FRIES;
            case Item.RAW_CHICKEN:
                return Item.FRIED_CHICKEN;
            default:
                return Item.NONE;
        }
    }

    public bool isStandAloneItem(Item item) {
        return item == Item.COUNTER || item == Item.PHONE || item == Item.TRASH_CAN || item == Item.OVEN || item == Item.OVEN_DONE;
    }

    public bool isOccupiedChoppingStation(Item item) {
        return item == Item.CHOPPING_POTATO || item == Item.CHOPPING_LETTUCE || item == Item.CHOPPING_TOMATO
            || item == Item.CHOPPING_MEAT || item == Item.CHOPPING_CHEESE;
    }

    public bool isChoppedFood(Item item) {
        return item == Item.CHOPPED_POTATO || item == Item.CHOPPED_LETTUCE || item == Item.CHOPPED_TOMATO
            || item == Item.CHOPPED_MEAT || item == Item.CHOPPED_CHEESE;
    }

    public bool canItemBeTrashed(Item item) {
        return isStandAloneItem(item) && item != Item.PHONE && item != Item.TRASH_CAN;
    }

    // nothing to hand a customer
    public bool holdingForbiddenItem() {
        Item item = stateManager.currentHatItem;
        return item == Item.NONE || isCrate(item) || isAppliance(item);
    }

    public Item ovenRemovalCombination(Item held, Item cooked) {
        ItemState itemState = itemInteractions.getNewItemState(held, cooked);
        if (itemState.heldItem == Item.NONE && itemState.counterItem != cooked) {
            return itemState.counterItem;
        }
        return Item.NONE;
    }

    // selling back pays the whole price
    public void checkSalePrice(Item item) {
        if (priceManager.itemPrices.ContainsKey(item)) {
            stateManager.addMoney(priceManager.itemPrices[item], 0);
        }
    }

    public bool applianceCheck(Item item) {
        if (stateManager.currentHatItem == item) {
            return true;
        }
        foreach (GameObject counter in GameObject.FindGameObjectsWithTag("counter")) {
            Item held = counter.GetComponent<CounterController>().currentItemHeld;
            if (held == item || (item == Item.CHOPPING_STATION && isOccupiedChoppingStation(held))) {
                return true;
            }
        }
        return item == Item.OVEN && GameObject.FindGameObjectWithTag("Oven") != null;
    }

    public void deleteAllFoodItems() {
        foreach (GameObject counter in GameObject.FindGameObjectsWithTag("counter")) {
            CounterController counterController = counter.GetComponent<CounterController>();
            Item held = counterController.currentItemHeld;
            if (isOccupiedChoppingStation(held)) {
                counter.GetComponent<CounterProgressController>().resetProgress(held);
                counterController.setCurrentItemHeld(Item.CHOPPING_STATION);
            } else if (isFood(held)) {
                counterController.deleteCurrentItem();
            }
        }
    }

    public void resetAllAppliances() {
        foreach (GameObject oven in GameObject.FindGameObjectsWithTag("Oven")) {
            oven.GetComponent<OvenController>().resetOven();
        }
        foreach (GameObject counter in GameObject.FindGameObjectsWithTag("counter")) {
            CounterController counterController = counter.GetComponent<CounterController>();
            if (counterController.currentItemHeld == Item.DEEP_FRYER) {
                counterController.currentItem.GetComponent<DeepFryerController>().resetOven();
            }
        }
    }

    private bool isCrate(Item item) {
        return item == Item.BREAD_CRATE || item == Item.POTATO_CRATE || item == Item.LETTUCE_CRATE
            || item == Item.TOMATO_CRATE || item == Item.HOT_DOG_CRATE || item == Item.PATTY_CRATE
            || item == Item.CHEESE_CRATE || item == Item.NOODLE_CRATE || item == Item.CHICKEN_CRATE;
    }

    private bool isAppliance(Item item) {
        return item == Item.COUNTER || item == Item.CHOPPING_STATION || item == Item.DEEP_FRYER || item == Item.OVEN
            || item == Item.OVEN_DONE || item == Item.PHONE || item == Item.TRASH_CAN;
    }

    private bool isFood(Item item) {
        return item != Item.NONE && !isCrate(item) && !isAppliance(item) && !isOccupiedChoppingStation(item);
    }
}
