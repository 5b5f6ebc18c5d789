/*
 * A customer at an order counter: shows its order above its head and leaves once it has waited
 * timeCustomerStays seconds.
 */
using UnityEngine;

public class CustomerController : MonoBehaviour {

    public Item recipe;
    public int idNumber;
    public float timeOrderPlaced;

    private StateManager stateManager;
    private CustomerManager customerManager;
    private PrefabManager prefabManager;

    void Awake() {
        GameObject managersObject = GameObject.FindGameObjectWithTag("Managers");
        stateManager = managersObject.GetComponent<StateManager>();
        customerManager = managersObject.GetComponent<CustomerManager>();
        prefabManager = managersObject.GetComponent<PrefabManager>();
    }

    void Start() {
        // show the order above the customer
        GameObject order = Instantiate(prefabManager.getPrefabFromItem(recipe), transform.position + new Vector3(0, 3, 0), Quaternion.identity);
        order.transform.parent = transform;
    }

    void Update() {
        if (Time.time - timeOrderPlaced >= stateManager.timeCustomerStays) {
            customerManager.removeCustomer(idNumber);
        }
    }
}
