/*
 * Passes turn-ins at this counter to RecipeTurnInManager, tagged with idNumber, and reports the
 * counter's world position.
 */
using UnityEngine;

public class OrderCounterController : MonoBehaviour
{
    public int idNumber;
    private RecipeTurnInManager recipeTurnInManager;

    private void Awake()
    {
        recipeTurnInManager = GameObject.FindGameObjectWithTag("Managers").GetComponent<RecipeTurnInManager>();
    }

    public Vector3 getPosition()
    {
        return gameObject.transform.position;
    }

    public void turnInItem()
    {
        recipeTurnInManager.attemptTurnIn(idNumber);
    }
}
