/*
 * Hides or shows the whole counter by changing whether the object is active.
 */
using UnityEngine;

public class CounterHiderController : MonoBehaviour
{
    public void hideCounter() {
        gameObject.SetActive(false);
    }

    public void showCounter() {
        gameObject.SetActive(true);
    }
}
