/*
 * Runs a deep fryer. It takes a fryable item from the player's hat, counts down StateManager's
 * fryerTime on the HealthBar, then shows the done mesh, plays a sound and starts blinking. If the
 * food is not removed within another fryerTime seconds, the result becomes BURNT. setMesh follows
 * every change of cookingState to keep the model in step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeepFryerController : MonoBehaviour
{
    public CookingState cookingState;
    [SerializeField] Item finishedItem;
    [SerializeField] Mesh offMesh;
    [SerializeField] Mesh cookingMesh;
    [SerializeField] Mesh doneMesh;
    MeshFilter meshFilter;
    HealthBar healthBar;
    StateManager stateManager;
    ItemManager itemManager;
    SoundManager soundManager;
    BlinkingImage blinkingImage;
    bool timerOn;
    float currentTimer;
    float totalTime;

    void Awake() {
        finishedItem = Item.NONE;
        cookingState = CookingState.OFF;
        meshFilter = gameObject.GetComponent<MeshFilter>();
        GameObject managersObject = GameObject.FindGameObjectWithTag("Managers");
        stateManager = managersObject.GetComponent<StateManager>();
        itemManager = managersObject.GetComponent<ItemManager>();
        soundManager = GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundManager>();
        healthBar = gameObject.GetComponent<HealthBar>();
        blinkingImage = gameObject.GetComponent<BlinkingImage>();
    }

    void Update() {
        if(timerOn) {
            currentTimer -= Time.deltaTime;
            healthBar.value = 1f - (currentTimer/totalTime);
        }
        // This runs even when the timer is off; setting it back to 0 keeps finishTimer from
        // repeating.
        if(currentTimer < 0f) {
            finishTimer();
            currentTimer = 0f;
        }
    }

    public void startCookingItem(Item itemToCook) {
        // Items that cannot be fried are ignored, and they stay in the hat.
        if(itemManager.canItemBeFried(itemToCook)) {
            finishedItem = itemManager.itemFriedInto(itemToCook);
            cookingState = CookingState.COOKING;
            setMesh();
            // The hat item is used up only once frying has actually started.
            stateManager.deleteHatItem();
            totalTime = stateManager.fryerTime;
            currentTimer = totalTime;
            timerOn = true;
        }
    }

    public void removeCookedFood() {
        // Stops the pending burn coroutine, so food taken out in time keeps its fried result.
        StopAllCoroutines();
        cookingState = CookingState.OFF;
        // Whatever finishedItem holds goes to the hat; it is BURNT if the burn wait has already
        // ended.
        stateManager.setItemInHat(finishedItem);
        finishedItem = Item.NONE;
        setMesh();
        blinkingImage.stopBlinking();
    }

    public void resetOven() {
        StopAllCoroutines();
        blinkingImage.stopBlinking();
        timerOn = false;
        currentTimer = 0;
        totalTime = 0;
        cookingState = CookingState.OFF;
        setMesh();
        healthBar.value = 0;
        finishedItem = Item.NONE;
    }

    /// <summary>
    /// After frying finishes, the fryer blinks for one more fryerTime and then turns the food to
    /// BURNT.
    /// </summary>
    IEnumerator startBurning() {
        blinkingImage.startBlinking();
        yield return new WaitForSeconds(stateManager.fryerTime);
        finishedItem = Item.BURNT;
        blinkingImage.stopBlinking();
    }

    /// <summary>
    /// Puts the fryer into the DONE state and starts the burn countdown, which only
    /// removeCookedFood and resetOven stop.
    /// </summary>
    void finishTimer() {
        healthBar.value = 0;
        timerOn = false;
        cookingState = CookingState.DONE;
        setMesh();
        soundManager.playDoneCookingSound();
        StartCoroutine(startBurning());
    }

    void setMesh() {
        switch(cookingState) {
            case CookingState.OFF :
                meshFilter.mesh = offMesh;
                break;
            case CookingState.COOKING :
                meshFilter.mesh = cookingMesh;
                break;
            case CookingState.DONE :
                meshFilter.mesh = doneMesh;
                break;
            default :
                Debug.Log("Error: UnknownCookingState");
                break;
        }
    }
}
