/*
 * Clicking swaps the end-game panel for the score submission panel.
 */
using UnityEngine;

public class SubmitScoreButtonController : MonoBehaviour
{
    public GameObject submitScorePanel;
    public GameObject endGamePanel;

    private void OnMouseDown()
    {
        endGamePanel.SetActive(false);
        submitScorePanel.SetActive(true);
    }
}
