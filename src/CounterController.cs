/*
 * Tracks which Item sits on a counter and spawns its model one unit above the counter. Chopping
 * items also tell the sibling CounterProgressController what they become when the cutting is done.
 * That controller calls back into deleteCurrentItem and setCurrentItemHeld to swap the model.
 */
using UnityEngine;

public class CounterController : MonoBehaviour
{
    public Item currentItemHeld;
    public GameObject currentItem;
    public Item cookedItem;
    StateManager stateManager;
    PrefabManager prefabManager;
    CounterProgressController counterProgressController;


    void Awake() {
        GameObject managersObject = GameObject.FindGameObjectWithTag("Managers");
        stateManager = managersObject.GetComponent<StateManager>();
        prefabManager = managersObject.GetComponent<PrefabManager>();
        counterProgressController = gameObject.GetComponent<CounterProgressController>();
    }

    /// <summary>
    /// This replaces the model only for Item.NONE, so callers delete the current model first.
    /// </summary>
    public void setCurrentItemHeld(Item item) {
        currentItemHeld = item;
        createItemHeld();
    }

    /// <summary>
    /// Only the model and held item are cleared; the cutting progress is left as it is.
    /// </summary>
    public void deleteCurrentItem() {
        Destroy(currentItem);
        currentItemHeld = Item.NONE;
    }

    public void deleteCounter() {
        Destroy(gameObject);
    }

    void createItemHeld() {
        GameObject item = null;
        Vector3 tempPosition = transform.position;
        // The model is placed one unit above the counter's pivot.
        tempPosition.y = tempPosition.y + 1;
        // Each chopping case spawns its own prefab and records the chopped result, which
        // adjustCuttingProgress hands out.
        switch(currentItemHeld) {
            case Item.CHOPPING_POTATO:
                item = Instantiate(prefabManager.choppingPotato, tempPosition, Quaternion.Euler(0, 180.0f, 0));
                counterProgressController.setNextItem(Item.CHOPPED_POTATO);
                break;
            case Item.CHOPPING_LETTUCE:
                item = Instantiate(prefabManager.choppingLettuce, tempPosition, Quaternion.Euler(0, 180.0f, 0));
                counterProgressController.setNextItem(Item.CHOPPED_LETTUCE);
                break;
            case Item.CHOPPING_TOMATO:
                item = Instantiate(prefabManager.choppingTomato, tempPosition, Quaternion.Euler(0, 180.0f, 0));
                counterProgressController.setNextItem(Item.CHOPPED_TOMATO);
                break;
            case Item.CHOPPING_MEAT:
                item = Instantiate(prefabManager.choppingMeat, tempPosition, Quaternion.Euler(0, 180.0f, 0));
                counterProgressController.setNextItem(Item.CHOPPED_MEAT);
                break;
            case Item.CHOPPING_CHEESE:
                item = Instantiate(prefabManager.choppingCheese, tempPosition, Quaternion.Euler(0, 180.0f, 0));
                counterProgressController.setNextItem(Item.CHOPPED_CHEESE);
                break;
            // The fryer records no next item, because its cooking is run by DeepFryerController.
            case Item.DEEP_FRYER:
                item = Instantiate(prefabManager.deepFryer, tempPosition, Quaternion.Euler(0, 180.0f, 0));
                break;
            // Afterwards item stays null, so currentItem is cleared as well.
            case Item.NONE:
                if(currentItem != null) {
                    Destroy(currentItem);
                }
                break;
            default:
                // All other items spawn the prefab that PrefabManager maps to them.
                item = Instantiate(prefabManager.getPrefabFromItem(currentItemHeld), tempPosition, Quaternion.Euler(0, 180.0f, 0));
                break;
        }
        currentItem = item;
    }
}
