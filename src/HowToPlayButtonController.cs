/*
 * Clicking this object asks the MainMenuManager on the "Managers"-tagged object to open the
 * how-to-play view.
 */
using UnityEngine;

public class HowToPlayButtonController : MonoBehaviour
{
    MainMenuManager mainMenuManager;

    void Awake()
    {
        mainMenuManager = GameObject.FindGameObjectWithTag("Managers").GetComponent<MainMenuManager>();
    }

    void OnMouseDown()
    {
        mainMenuManager.howToPlayClicked();
    }
}
