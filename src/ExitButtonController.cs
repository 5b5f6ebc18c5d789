/*
 * Forwards a mouse click on this object's collider to the MainMenuManager that Awake finds on the
 * object tagged "Managers".
 */
using UnityEngine;

public class ExitButtonController : MonoBehaviour
{
    MainMenuManager mainMenuManager;

    private void Awake()
    {
        mainMenuManager = GameObject.FindGameObjectWithTag("Managers").GetComponent<MainMenuManager>();
    }

    // When you click the exit button, you close the game
    void OnMouseDown()
    {
        mainMenuManager.exitClicked();
    }
}
