/*
 * Clicking this collider calls startClicked on the MainMenuManager found under the "Managers" tag
 * in Awake.
 */
using UnityEngine;

public class StartButtonController : MonoBehaviour
{
    MainMenuManager mainMenuManager;

    private void Awake()
    {
        mainMenuManager = GameObject.FindGameObjectWithTag("Managers").GetComponent<MainMenuManager>();
    }

    private void OnMouseDown()
    {
        mainMenuManager.startClicked();
    }
}
