/*
 * Moves the object along its own forward axis each frame at the StateManager's peopleSpeed, and
 * destroys it when it enters a trigger tagged "CarKilla".
 */
using UnityEngine;

public class FootTrafficController : MonoBehaviour
{
    private StateManager stateManager;

    // This method is used for initialization, before Start
    private void Awake()
    {
        stateManager = GameObject.FindGameObjectWithTag("Managers").GetComponent<StateManager>();
    }

    // Move the sprites across the screen
    void Update()
    {
        if (stateManager != null)
        {
            // Scaling by Time.deltaTime makes peopleSpeed a distance per second rather than per
            // frame.
            transform.Translate(Vector3.forward * Time.deltaTime * stateManager.peopleSpeed);
        }
    }

    // Despawn the people when they hit the cars
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("CarKilla"))
        {
            Destroy(gameObject);
        }
    }
}
