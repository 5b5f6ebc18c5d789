/*
 * Answers "what is the chef facing" by casting a 2-unit ray from the chef along StateManager's
 * facing direction. It then checks the hit's tag and, for counters, the item the counter holds;
 * PlayerController calls these queries before each interaction. It also carries out the
 * interactions: setting down stand-alone items, chopping, opening the purchase panel, trashing,
 * and swapping or combining the hat item with a counter's item through ItemInteractions. The hat
 * item lives in StateManager and changes only through setItemInHat and deleteHatItem.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour {

    private StateManager stateManager;
    private ItemManager itemManager;
    private SoundManager soundManager;
    private ItemInteractions itemInteractions;
    private PrefabManager prefabManager;
    private PurchasePanelManager purchasePanelManager;
    private ShiftManager shiftManager;
    public GameObject chef;

    private MenuManager menuManager;

    void Awake() {
        stateManager = gameObject.GetComponent<StateManager>();
        itemManager = gameObject.GetComponent<ItemManager>();
        itemInteractions = gameObject.GetComponent<ItemInteractions>();
        prefabManager = gameObject.GetComponent<PrefabManager>();
        purchasePanelManager = gameObject.GetComponent<PurchasePanelManager>();
        shiftManager = gameObject.GetComponent<ShiftManager>();
        soundManager = GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundManager>();

        menuManager = gameObject.GetComponent<MenuManager>();

        chef = GameObject.FindGameObjectWithTag("Chef");
    }

    /// <summary>
    /// Physics.Raycast reports only the nearest hit within 2 units, so any collider in between
    /// hides the counter. An untagged hit or no hit gives null.
    /// </summary>
    public CounterController getFacingCounterController() {
        RaycastHit hit;
        if (Physics.Raycast(chef.transform.position, transform.TransformDirection(stateManager.currentFacingDirection), out hit, 2.0f) && hit.transform.CompareTag("counter")) {
            return hit.transform.GetComponent<CounterController>();
        } else {
            return null;
        }
    }

    /// <summary>
    /// Same ray as the counter query, matched against the "OrderCounter" tag.
    /// </summary>
    public OrderCounterController getFacingOrderCounterController() {
        RaycastHit hit;
        if (Physics.Raycast(chef.transform.position, transform.TransformDirection(stateManager.currentFacingDirection), out hit, 2.0f) && hit.transform.CompareTag("OrderCounter")) {
            return hit.transform.GetComponent<OrderCounterController>();
        } else {
            return null;
        }
    }

    public OvenController getFacingOvenController() {
        RaycastHit hit;
        if (Physics.Raycast(chef.transform.position, transform.TransformDirection(stateManager.currentFacingDirection), out hit, 2.0f) && hit.transform.CompareTag("Oven")) {
            return hit.transform.GetComponent<OvenController>();
        } else {
            return null;
        }
    }

    /// <summary>
    /// Goes through the faced counter to the object it currently holds and returns that object's
    /// DeepFryerController; use() calls isFacingDeepFryer before this.
    /// </summary>
    public DeepFryerController getFacingDeepFryerController() {
        RaycastHit hit;
        if (Physics.Raycast(chef.transform.position, transform.TransformDirection(stateManager.currentFacingDirection), out hit, 2.0f) && hit.transform.CompareTag("counter")) {
            CounterController counterController = hit.transform.gameObject.GetComponent<CounterController>();
            return counterController.currentItem.GetComponent<DeepFryerController>();
        } else {
            return null;
        }
    }

    /// <summary>
    /// Same ray and tag test as getFacingOvenController, without fetching the component.
    /// </summary>
    public bool isFacingOven() {
        RaycastHit hit;

        if (Physics.Raycast(chef.transform.position, transform.TransformDirection(stateManager.currentFacingDirection), out hit, 2.0f) && hit.transform.CompareTag("Oven")) {
            return true;
        } else {
            return false;
        }
    }

    public bool isFacingDeepFryer() {
        RaycastHit hit;
        if (Physics.Raycast(chef.transform.position, transform.TransformDirection(stateManager.currentFacingDirection), out hit, 2.0f) && hit.transform.CompareTag("counter")) {
            if (hit.transform.gameObject.GetComponent<CounterController>().currentItemHeld == Item.DEEP_FRYER) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A trash can is found as a "counter"-tagged hit holding TRASH_CAN, not by a tag of its own.
    /// </summary>
    public bool isFacingTrash() {
        RaycastHit hit;
        if (Physics.Raycast(chef.transform.position, transform.TransformDirection(stateManager.currentFacingDirection), out hit, 2.0f) && hit.transform.CompareTag("counter")) {
            if (hit.transform.GetComponent<CounterController>().currentItemHeld == Item.TRASH_CAN) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Empties the hat before spawning, then places the prefab one cell (2 units) ahead, turned 180
    /// degrees about Y. An item with no case is removed from the hat without spawning anything.
    /// </summary>
    public void setDownStandAloneItem(Item itemToSpawn) {
        stateManager.deleteHatItem();
        Vector3 chefDropOffPosition = chef.transform.position + (stateManager.currentFacingDirection * 2f);

        switch (itemToSpawn) {
            case Item.COUNTER:
                Instantiate(prefabManager.counter, chefDropOffPosition, Quaternion.Euler(0, 180f, 0));
                break;
            case Item.PHONE:
                Instantiate(prefabManager.phone, chefDropOffPosition, Quaternion.Euler(0, 180f, 0));
                break;
            case Item.TRASH_CAN:
                Instantiate(prefabManager.trashCan, chefDropOffPosition, Quaternion.Euler(0, 180f, 0));
                break;
            case Item.OVEN:
                Instantiate(prefabManager.oven, chefDropOffPosition, Quaternion.Euler(0, 180f, 0));
                break;
            case Item.OVEN_DONE:
                Instantiate(prefabManager.ovenDone, chefDropOffPosition, Quaternion.Euler(0, 180f, 0));
                break;
        }
    }

    /// <summary>
    /// Each press plays the chop sound and adds 1 to the station's cutting progress.
    /// </summary>
    public void useOccupiedChoppingStation(CounterController counterController) {
        CounterProgressController cpc = counterController.GetComponent<CounterProgressController>();
        soundManager.playChopSound();
        cpc.adjustCuttingProgress(1);
    }

    /// <summary>
    /// The purchase panel opens only with an empty hat.
    /// </summary>
    public void usePhone() {
        if (stateManager.currentHatItem == Item.NONE) {
            stateManager.openedPurchaseMenu();
            purchasePanelManager.showPanel();
        }
    }

    /// <summary>
    /// checkSalePrice runs before deleteHatItem so it still sees the discarded item; recipes
    /// refresh afterwards.
    /// </summary>
    public void useTrashCan() {
        itemManager.checkSalePrice(stateManager.currentHatItem);
        stateManager.deleteHatItem();
        menuManager.updateRecipes();
    }

    /// <summary>
    /// Runs only on an empty counter or during a shift. It clears the counter and asks
    /// ItemInteractions for the new hat and counter items. It destroys the "Hat"-tagged object,
    /// writes the counter, and then sets the hat.
    /// </summary>
    public void useItem(CounterController counterController) {
        Item counterItem = counterController.currentItemHeld;

        Item itemInHat = stateManager.currentHatItem;

        // place item on counter
        if (counterItem == Item.NONE || shiftManager.shiftInProgress) {
            counterController.deleteCurrentItem();

            ItemState itemState = itemInteractions.getNewItemState(itemInHat, counterItem);

            // if you swap items, do not destroy it
            GameObject itemInHatObject = GameObject.FindGameObjectWithTag("Hat");
            Destroy(itemInHatObject);

            // The put-down sound plays only when the counter's item changed and the hat was not
            // empty.
            if (itemState.counterItem != counterItem && itemInHat != Item.NONE) {
                soundManager.playPutDownSound();
            }

            counterController.setCurrentItemHeld(itemState.counterItem);

            // special case to take the cooked item after it has been put down
            if (itemState.heldItem == Item.GET_COOKED_ITEM) {
                // for counter items that were food
                if (counterController.cookedItem == Item.UNCOOKED_DOG) {
                    stateManager.setItemInHat(Item.COOKED_DOG);
                    counterController.cookedItem = Item.NONE;
                } else if (counterController.cookedItem == Item.CHOPPED_POTATO) {
                    stateManager.setItemInHat(Item.FRENCH_FRIES);
                    counterController.cookedItem = Item.NONE;
                }
            }

            // An unchanged pair means the items swap. If hat X and counter Y come back as X and Y,
            // the hat becomes Y and the counter X.
            if (itemState.heldItem == itemInHat && itemState.counterItem == counterItem) {
                // swap must occur with hat and counter items, set variables again
                counterController.deleteCurrentItem();
                stateManager.setItemInHat(itemState.counterItem);
                counterController.setCurrentItemHeld(itemState.heldItem);
            } else {
                stateManager.setItemInHat(itemState.heldItem);
            }
        }
    }
}
