/*
 * Rolls once per in-game day for a dinner rush when the UI clock shows hour 6. On success it
 * announces the event, sets the customer rate to 1.0 and moves the next customer spawn to half a
 * second from now. When the clock shows 7, the rush ends and the rate captured at Start or at the
 * last startNewDay is put back.
 */
using UnityEngine;

// Handles possible "events" that can occur during gameplay
// Currently:
//      - "Dinner Rush"
public class EventManager : MonoBehaviour
{
    // The chance that this event can occur each day
    public float dinnerRushChance;

    /// <summary>
    /// Set once the day's roll is done, pass or fail, so hour 6 is rolled only once until
    /// startNewDay clears it.
    /// </summary>
    private bool dinnerRushChecked = false;
    private bool dinnerRushStarted = false;
    private float originalCustomerRate;

    // References
    private StateManager stateManager;
    private UiManager uiManager;
    private ShiftManager shiftManager;
    private CustomerSpawner customerSpawner;

    // Awake is called once before Start
    void Awake()
    {
        // Get components
        stateManager = this.gameObject.GetComponent<StateManager>();
        uiManager = this.gameObject.GetComponent<UiManager>();
        shiftManager = this.gameObject.GetComponent<ShiftManager>();
        customerSpawner = this.gameObject.GetComponent<CustomerSpawner>();
    }

    // Start is called before the first frame update
    void Start()
    {
        originalCustomerRate = stateManager.customerRate;
    }

    // Update is called once per frame
    void Update()
    {
        // checkForDinnerRush rolls an integer from 0 to 100 inclusive and compares it with
        // dinnerRushChance, so a chance of 30 passes on 30 of the 101 values.
        checkForDinnerRush();
        checkForDinnerEnded();
    }

    // Allow the event manager to check for event conditions for the new day
    public void startNewDay()
    {
        // The rate is read again here so that the value restored after a rush is the rate in force
        // at the start of this day.
        originalCustomerRate = stateManager.customerRate;
        dinnerRushChecked = false;
    }

    // Check whether the dinner rush should be active
    // Dinner Rush : between 6pm and 7pm
    private void checkForDinnerRush()
    {
        // If the hour is between 6-7pm && hasn't been checked
        if (this.uiManager.hoursShown == 6 && !this.dinnerRushChecked)
        {
            // Roll the chance for the event
            int rnd = Random.Range(0, 101);

            // Roll Passed
            if (rnd < dinnerRushChance)
            {
                // Start dinner rush
                startDinnerRush();
            }
            // Roll Failed
            else
            {
                // flag dinner rush as evaluated
                this.dinnerRushChecked = true;
            }
        }
    }

    // Check whether the dinner rush is over
    private void checkForDinnerEnded()
    {
        // If dinner rush has started and its the new hour
        if (this.dinnerRushStarted && this.uiManager.hoursShown == 7)
        {
            // End Dinner Rush
            endDinnerRush();
        }
    }

    // Start the Dinner Rush
    private void startDinnerRush()
    {
        StartCoroutine(this.uiManager.announceEvent("Event: Dinner Rush"));
        this.dinnerRushChecked = true;
        this.dinnerRushStarted = true;
        this.stateManager.adjustCustomerRate(1.0f);
        this.customerSpawner.adjustNextSpawn(Time.time + 0.5f);
    }

    // End the Dinner Rush
    private void endDinnerRush()
    {
        this.dinnerRushStarted = false;
        this.stateManager.adjustCustomerRate(this.originalCustomerRate);
    }
}
