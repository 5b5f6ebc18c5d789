/*
 * Closes the how-to-play view through the MainMenuManager on this same object when Space, Return
 * or joystick button 0 or 1 is pressed while that view is current.
 */
using UnityEngine;

public class HowToPlayInputController : MonoBehaviour
{
    private MainMenuManager mainMenuManager;

    // Get a reference to the MainMenuManager
    void Awake()
    {
        mainMenuManager = this.gameObject.GetComponent<MainMenuManager>();
    }

    // Continuously check if the user is viewing the "HOW TO PLAY" panel
    void Update()
    {
        // If the HowToPlayPanel is being viewed
        if (mainMenuManager.currentState == MainMenuState.HOW_TO_PLAY)
        {
            // Listen for Enter/Back gestures (A/B on Xbox, or Space/Enter)
            if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetKeyDown(KeyCode.JoystickButton1))
            {
                // These keys are checked only in the HOW_TO_PLAY state, so they do nothing here in
                // other menu states.
                mainMenuManager.howToPlayClosed();
            }
        }
    }
}
