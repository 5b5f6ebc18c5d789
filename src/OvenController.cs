/*
 * Runs one oven's cook cycle. startCookingItem swaps an accepted item for its cooked result and
 * starts a countdown. Update drains the countdown each frame and fills the health bar. finishTimer
 * then switches to DONE, plays a sound and starts a coroutine that marks the food BURNT after
 * another microwaveTime unless removal or reset stops it first. Every state change is followed by
 * setMesh so the shown mesh matches cookingState.
 */
using System.Collections;
using UnityEngine;

public class OvenController : MonoBehaviour {

    public CookingState cookingState;
    [SerializeField] public Item finishedItem;

    // 3D meshes 
    [SerializeField] private Mesh offMesh;
    [SerializeField] private Mesh cookingMesh;
    [SerializeField] private Mesh doneMesh;
    private MeshFilter meshFilter;

    private HealthBar healthBar;

    private bool timerOn;
    private float currentTimer;
    private float totalTime;

    private StateManager stateManager;
    private ItemManager itemManager;
    private SoundManager soundManager;
    private BlinkingImage blinkingImage;


    private void Awake() {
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

    // Update is called once per frame
    private void Update() {

        // Update bar depending on the remaining cooking time
        if (timerOn) {
            currentTimer -= Time.deltaTime;
            // The bar climbs from 0 to 1 as time passes, e.g. totalTime 10 and currentTimer 2.5
            // give 0.75.
            healthBar.value = 1f - (currentTimer / totalTime);
        }
        // If the current timer hits 0
        if (currentTimer < 0f) {
            // currentTimer is set back to 0 right after, so the check fails on later frames and
            // finishTimer runs once per countdown.
            finishTimer();
            currentTimer = 0f;
        }
    }


    public void startCookingItem(Item itemToCook) {
        // Items that can't be cooked are ignored: no state changes and the hat keeps its item.
        if (itemManager.canItemBeCooked(itemToCook)) {
            finishedItem = itemManager.itemCookedInto(itemToCook);

            cookingState = CookingState.COOKING;
            setMesh();
            stateManager.deleteHatItem();
            // The cook time is read once here, so changing microwaveTime later doesn't alter a
            // running countdown.
            totalTime = stateManager.microwaveTime;
            currentTimer = totalTime;
            timerOn = true;
        }
    }


    public void removeCookedFood() {
        // Stopping the burn coroutine keeps the food from turning BURNT after it has been taken
        // out.
        StopAllCoroutines();
        cookingState = CookingState.OFF;
        stateManager.setItemInHat(finishedItem);
        finishedItem = Item.NONE;
        setMesh();
        blinkingImage.stopBlinking();
    }

    public void removeFoodAndCombine() {
        StopAllCoroutines();
        cookingState = CookingState.OFF;
        // Drops the result without handing it to the hat, unlike removeCookedFood.
        finishedItem = Item.NONE;
        setMesh();
        blinkingImage.stopBlinking();
    }

    public void deleteOven() {
        Destroy(gameObject);
    }


    public void resetOven() {
        StopAllCoroutines();
        blinkingImage.stopBlinking();
        timerOn = false;
        currentTimer = 0f;
        totalTime = 0f;
        cookingState = CookingState.OFF;
        setMesh();
        healthBar.value = 0f;
        finishedItem = Item.NONE;
    }


    private IEnumerator startBurning() {
        blinkingImage.startBlinking();
        // The burn delay uses the same microwaveTime as cooking, read when the coroutine starts.
        yield return new WaitForSeconds(stateManager.microwaveTime);
        // The state stays DONE, so the oven looks finished but now hands out BURNT.
        finishedItem = Item.BURNT;
        blinkingImage.stopBlinking();
    }


    private void finishTimer() {
        healthBar.value = 0f;
        timerOn = false;
        cookingState = CookingState.DONE;
        setMesh();
        soundManager.playDoneCookingSound();
        StartCoroutine(startBurning());
    }

    // Switch meshes based on cookingState
    private void setMesh() {
        switch (cookingState) {
            case CookingState.OFF:
                meshFilter.mesh = offMesh;
                break;
            case CookingState.COOKING:
                meshFilter.mesh = cookingMesh;
                break;
            case CookingState.DONE:
                meshFilter.mesh = doneMesh;
                break;
            // An unknown state only logs, leaving the current mesh in place.
            default:
                Debug.Log("Error: UnknownCookingState");
                break;
        }
    }

}
