/*
 * Turns the object once, at Start, to match the StateManager's current facing direction, unless
 * directionSet is already true.
 */
using UnityEngine;

public class FacingController : MonoBehaviour
{
    public bool directionSet = false;
    private StateManager stateManager;

    private void Awake()
    {
        stateManager = GameObject.FindGameObjectWithTag("Managers").GetComponent<StateManager>();
    }

    void Start()
    {
        setFacingDirection();
    }

    private void setFacingDirection()
    {
        if (!directionSet)
        {
            // Each of the four unit directions maps to a yaw, for example Vector3.left gives 90
            // degrees; any other vector leaves the rotation as it was.
            Vector3 direction = stateManager.currentFacingDirection;
            if (direction == Vector3.left)
            {
                transform.rotation = Quaternion.Euler(0, 90, 0);
            }
            else if (direction == Vector3.right)
            {
                transform.rotation = Quaternion.Euler(0, -90, 0);
            }
            else if (direction == Vector3.forward)
            {
                transform.rotation = Quaternion.Euler(0, 180, 0);
            }
            else if (direction == Vector3.back)
            {
                transform.rotation = Quaternion.Euler(0, 0, 0);
            }
        }
    }
}
