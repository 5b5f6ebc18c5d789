/*
 * Shows the player's time from StateManager's convertScoreToDays on the label when the panel first
 * runs Start, after Awake has found StateManager by the "Managers" tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class SubmitScorePanelController : MonoBehaviour
{
    public Text scoreSubmitText;
    private StateManager stateManager;

    private void Awake()
    {
        stateManager = GameObject.FindGameObjectWithTag("Managers").GetComponent<StateManager>();
    }

    void Start()
    {
        scoreSubmitText.text = "Your Time: " + stateManager.convertScoreToDays();
    }
}
