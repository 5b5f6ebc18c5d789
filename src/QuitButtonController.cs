/*
 * Closes the application when this object's collider is clicked.
 */
using UnityEngine;

public class QuitButtonController : MonoBehaviour
{
    private void OnMouseDown()
    {
        Application.Quit();
    }
}
