/*
 * While a shift runs, asks CustomerManager for a new customer every customerRate seconds.
 */
using UnityEngine;

public class CustomerSpawner : MonoBehaviour {

    private bool spawning;
    private float nextSpawn;
    private StateManager stateManager;
    private CustomerManager customerManager;

    void Awake() {
        stateManager = gameObject.GetComponent<StateManager>();
        customerManager = gameObject.GetComponent<CustomerManager>();
    }

    void Update() {
        if (spawning && Time.time >= nextSpawn) {
            customerManager.addCustomer();
            nextSpawn = Time.time + stateManager.customerRate;
        }
    }

    public void startSpawning() {
        // first customer right away
        spawning = true;
        nextSpawn = Time.time;
    }

    public void stopSpawning() {
        spawning = false;
    }

    public void adjustNextSpawn(float time) {
        nextSpawn = time;
    }
}
