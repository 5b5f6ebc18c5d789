/*
 * Keeps one customer slot per order counter. Adds customers with a random recipe the kitchen can
 * make, removes them, and tells ShiftManager when the last one has gone after a shift.
 */
using System.Collections.Generic;
using UnityEngine;

public class CustomerManager : MonoBehaviour {

    public GameObject customerPrefab;

    private OrderCounterController[] orderCounters;
    // a slot is free once its customer is null (destroyed)
    private CustomerController[] customers;
    private bool shiftEnding;
    private StateManager stateManager;
    private MenuManager menuManager;
    private ShiftManager shiftManager;

    void Awake() {
        stateManager = gameObject.GetComponent<StateManager>();
        menuManager = gameObject.GetComponent<MenuManager>();
        shiftManager = gameObject.GetComponent<ShiftManager>();

        // order counters by idNumber
        GameObject[] counterObjects = GameObject.FindGameObjectsWithTag("OrderCounter");
        orderCounters = new OrderCounterController[counterObjects.Length];
        foreach (GameObject counterObject in counterObjects) {
            OrderCounterController orderCounter = counterObject.GetComponent<OrderCounterController>();
            orderCounters[orderCounter.idNumber] = orderCounter;
        }
        customers = new CustomerController[orderCounters.Length];
    }

    void Update() {
        // the first frame with no customer after the shift ended
        if (shiftEnding && noCustomers()) {
            shiftEnding = false;
            shiftManager.noMoreCustomers();
        }
    }

    public void addCustomer() {
        List<Item> possibleRecipes = menuManager.getPossibleRecipes();
        if (possibleRecipes.Count == 0) {
            return;
        }
        for (int i = 0; i < customers.Length; i++) {
            if (customers[i] == null) {
                GameObject customer = Instantiate(customerPrefab, orderCounters[i].getPosition() + new Vector3(0, 0, -2), Quaternion.identity);
                CustomerController customerController = customer.GetComponent<CustomerController>();
                customerController.recipe = possibleRecipes[Random.Range(0, possibleRecipes.Count)];
                customerController.idNumber = i;
                customerController.timeOrderPlaced = Time.time;
                customers[i] = customerController;
                return;
            }
        }
    }

    public void removeCustomer(int idNumber) {
        // destroyed at the frame's end, so the slot still reads it until then
        if (customers[idNumber] != null) {
            Destroy(customers[idNumber].gameObject);
        }
    }

    public bool checkIfRecipeMatchesHeldItem(int idNumber) {
        return customers[idNumber] != null && customers[idNumber].recipe == stateManager.currentHatItem;
    }

    public CustomerController getControllerFromIdNumber(int idNumber) {
        return customers[idNumber];
    }

    public void shiftIsEnding() {
        shiftEnding = true;
    }

    private bool noCustomers() {
        foreach (CustomerController customer in customers) {
            if (customer != null) {
                return false;
            }
        }
        return true;
    }
}
