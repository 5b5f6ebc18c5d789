/*
 * Runs the shift cycle. startShift, guarded by shiftInProgress, starts customer spawning and the
 * UI timer and launches a coroutine that calls endShift and then StateManager.dayPassed after
 * shiftLength seconds; ending the shift early through toggleShift stops that coroutine and passes
 * the day at once. endShift stops spawning, tells CustomerManager the shift is ending, stops
 * the timer and starts EventManager's new day, but shiftInProgress stays true until
 * noMoreCustomers clears it and resets food, appliances and the hat item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShiftManager : MonoBehaviour
{
    /// <summary>
    /// Set by startShift and cleared only in noMoreCustomers, not in endShift, so toggleShift keeps
    /// taking the end branch until then.
    /// </summary>
    public bool shiftInProgress = false;
    private StateManager stateManager;
    private CustomerSpawner customerSpawner;
    private CustomerManager customerManager;
    private ItemManager itemManager;
    private UiManager uiManager;
    private EventManager eventManager;
    private Coroutine dayTimer;

    void Awake()
    {
        stateManager = gameObject.GetComponent<StateManager>();
        customerSpawner = gameObject.GetComponent<CustomerSpawner>();
        customerManager = gameObject.GetComponent<CustomerManager>();
        itemManager = gameObject.GetComponent<ItemManager>();
        uiManager = gameObject.GetComponent<UiManager>();
        eventManager = gameObject.GetComponent<EventManager>();
    }

    public void toggleShift()
    {
        if (!shiftInProgress)
        {
            startShift();
        }
        else
        {
            endShift();
            if (dayTimer != null)
            {
                StopCoroutine(dayTimer);
                dayTimer = null;
                stateManager.dayPassed();
            }
        }
    }

    public void startShift()
    {
        if (!shiftInProgress)
        {
            shiftInProgress = true;
            //start spawning new customers
            customerSpawner.startSpawning();
            //start the timer on the ui
            uiManager.startTimer();
            //setup the end of the shift
            dayTimer = StartCoroutine(startDayTimer());
        }

    }

    IEnumerator startDayTimer()
    {
        yield return new WaitForSeconds(stateManager.shiftLength);
        dayTimer = null;
        endShift();
        stateManager.dayPassed();
    }

    public void endShift()
    {
        //shift is officially over
        customerSpawner.stopSpawning();
        customerManager.shiftIsEnding();
        uiManager.stopTimer();
        eventManager.startNewDay();
    }

    //when last customer has left
    public void noMoreCustomers()
    {
        shiftInProgress = false;
        itemManager.deleteAllFoodItems();
        itemManager.resetAllAppliances();
        stateManager.deleteHatItem();
        uiManager.stopTimer();
        uiManager.lastCustomerLeaves();
    }
}
