/*
 * Moves the object backward along its local axis every frame at StateManager's carSpeed. It is
 * destroyed when it enters a trigger tagged CarKilla.
 */
using UnityEngine;

public class CarController : MonoBehaviour
{
    StateManager stateManager;

    void Awake() {
        stateManager = GameObject.FindGameObjectWithTag("Managers").GetComponent<StateManager>();
    }

    void Update()
    {
        if(stateManager != null) {
            transform.Translate(Vector3.back * Time.deltaTime * stateManager.carSpeed);
        }        
    }

    void OnTriggerEnter(Collider other) {
        if(other.gameObject.CompareTag("CarKilla")) {
            Destroy(this.gameObject);
        }
    }
}
