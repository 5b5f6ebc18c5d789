/*
 * Clicking this object returns from the score-submission panel to the end-game panel.
 */
using UnityEngine;

public class CancelScoreButtonController : MonoBehaviour
{
    public GameObject submitScorePanel;
    public GameObject endGamePanel;

    void OnMouseDown() {
        endGamePanel.SetActive(true);
        submitScorePanel.SetActive(false);
    }
}
