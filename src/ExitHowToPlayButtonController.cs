/*
 * On mouse click, tells the MainMenuManager on the "Managers"-tagged object that the how-to-play
 * view closed.
 */
using UnityEngine;

public class ExitHowToPlayButtonController : MonoBehaviour
{
    MainMenuManager mainMenuManager;

    private void Awake()
    {
        mainMenuManager = GameObject.FindGameObjectWithTag("Managers").GetComponent<MainMenuManager>();
    }

    void OnMouseDown()
    {
        mainMenuManager.howToPlayClosed();
    }
}
