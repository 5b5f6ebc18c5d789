/*
 * Clicking this object submits the typed name and StateManager's current score to the leaderboard,
 * then swaps the entry panel for a loading panel.
 */
using UnityEngine;
using UnityEngine.UI;


public class AddScoreButtonController : MonoBehaviour
{
    public InputField inputField;
    public GameObject thisPanel;
    public GameObject submittingLoadingPanel;
    LeaderboardManager leaderboardManager;
    StateManager stateManager;

    void Awake() {
        leaderboardManager = GameObject.FindGameObjectWithTag("Managers").GetComponent<LeaderboardManager>();
        stateManager = GameObject.FindGameObjectWithTag("Managers").GetComponent<StateManager>();
    }


    void OnMouseDown() {
        string name = inputField.text;
        // An empty name or one containing an asterisk does nothing, and the entry panel stays
        // open.
        if (inputField.text != string.Empty && !inputField.text.Contains("*")) {
            leaderboardManager.uploadNewHighScore(name, stateManager.currentScore);
            thisPanel.SetActive(false);
            submittingLoadingPanel.SetActive(true);
        }
    }
}
