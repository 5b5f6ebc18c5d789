/*
 * Clicking this object's collider opens the options panel through the MainMenuManager on the
 * Managers-tagged object.
 */
using UnityEngine;

public class OptionsButtonController : MonoBehaviour
{
    private MainMenuManager mainMenuManager;

    void Awake()
    {
        mainMenuManager = GameObject.FindGameObjectWithTag("Managers").GetComponent<MainMenuManager>();
    }

    void OnMouseDown()
    {
        mainMenuManager.optionsClicked();
    }

}
