/*
 * Clicking this object calls leaderboardClosed on the MainMenuManager that Awake looks up on the
 * "Managers"-tagged object.
 */
using UnityEngine;

public class ExitLeaderboardButtonController : MonoBehaviour
{
    MainMenuManager mainMenuManager;

    private void Awake()
    {
        mainMenuManager = GameObject.FindGameObjectWithTag("Managers").GetComponent<MainMenuManager>();
    }

    void OnMouseDown()
    {
        mainMenuManager.leaderboardClosed();
    }
}
