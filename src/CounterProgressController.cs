/*
 * Runs the counter's two kinds of progress on the same HealthBar. Cutting is counted in steps
 * until a count of 5 is reached. Timed cooking counts down and then swaps in a finished item.
 * CounterController swaps the models, and StateManager receives chopped results into the hat.
 */
using UnityEngine;

public class CounterProgressController : MonoBehaviour
{
    Item nextItem;
    int progress;
    CounterController counterController;
    HealthBar healthBar;
    float totalTime;
    float currentTimer;
    bool timerOn;
    Item itemWhenFinished;
    SoundManager soundManager;
    StateManager stateManager;

    void Awake() {
        stateManager = GameObject.FindGameObjectWithTag("Managers").GetComponent<StateManager>();
        counterController = gameObject.GetComponent<CounterController>();
        soundManager = GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundManager>();
        healthBar = gameObject.GetComponent<HealthBar>();
    }

    void Update() {
        if(timerOn) {
            currentTimer -= Time.deltaTime;
            // Converts the remaining time into a fill from 0 to 1; with 2 s of 8 s left, the value
            // is 0.75.
            healthBar.value = 1f - (currentTimer/totalTime);
        }
        // This is checked even when the timer is off. Setting the timer back to 0 keeps
        // finishTimer from firing again on the next frame.
        if(currentTimer < 0f) {
            finishTimer();
            currentTimer = 0f;
        }
    }

    public void setNextItem(Item item) {
        nextItem = item;
    }

    public void adjustCuttingProgress(int amount) {
        progress = progress + amount;
        // Each unit of cutting adds 0.2 to the bar, so five cuts fill it completely.
        healthBar.value = healthBar.value + amount * .2f;
        if(progress == 5) {
            counterController.deleteCurrentItem();
            // The chopped result goes into the hat, and the counter goes back to being an empty
            // chopping station.
            counterController.setCurrentItemHeld(Item.CHOPPING_STATION);
            stateManager.setItemInHat(nextItem);
            progress = 0;
            healthBar.value = 0f;
            nextItem = Item.NONE;
        }
    }

    public void startTimer(float time, Item itemWhenDone) {
        itemWhenFinished = itemWhenDone;
        totalTime = time;
        currentTimer = time;
        timerOn = true;
    }

    public void resetProgress(Item item) {
        timerOn = false;
        progress = 0;
        healthBar.value = 0f;
        nextItem = Item.NONE;
        itemWhenFinished = Item.NONE;
        counterController.deleteCurrentItem();
    }

    /// <summary>
    /// Swaps the cooking model for itemWhenFinished, clears the bar and the cutting state, and
    /// plays the done sound.
    /// </summary>
    void finishTimer() {
        counterController.deleteCurrentItem();
        counterController.setCurrentItemHeld(itemWhenFinished);
        progress = 0;
        healthBar.value = 0f;
        nextItem = Item.NONE;
        soundManager.playDoneCookingSound();
        timerOn = false;
    }
}
