/*
 * Clicking this object calls optionsClosed on the MainMenuManager that Awake finds on the
 * "Managers"-tagged object.
 */
using UnityEngine;

public class ExitOptionsButtonController : MonoBehaviour
{
    MainMenuManager mainMenuManager;

    private void Awake()
    {
        mainMenuManager = GameObject.FindGameObjectWithTag("Managers").GetComponent<MainMenuManager>();
    }

    void OnMouseDown()
    {
        mainMenuManager.optionsClosed();
    }
}
