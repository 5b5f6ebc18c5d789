/*
 * On mouse click, tells the MainMenuManager found in Awake on the "Managers" object that the
 * credits closed.
 */
using UnityEngine;

public class ExitCreditsButtonController : MonoBehaviour
{
    MainMenuManager mainMenuManager;

    void Awake()
    {
        mainMenuManager = GameObject.FindGameObjectWithTag("Managers").GetComponent<MainMenuManager>();
    }

    void OnMouseDown()
    {
        mainMenuManager.creditsClosed();
    }
}
