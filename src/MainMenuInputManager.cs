/*
 * Moves the main menu's highlight with the keys and the stick, and runs the highlighted entry.
 * buttonPressed switches the menu state a frame later, so the key that opened or closed a panel
 * is not handled again by the new state.
 */
using System.Collections;
using UnityEngine;

public class MainMenuInputManager : MonoBehaviour {

    // 0 start, 1 options, 2 how to play, 3 leaderboard, 4 credits, 5 exit
    private int currentSelection;
    // the stick moves the highlight once per push
    private bool verticalAxisInUse;
    private MainMenuManager mainMenuManager;

    void Awake() {
        mainMenuManager = gameObject.GetComponent<MainMenuManager>();
    }

    void Update() {
        if (mainMenuManager.currentState == MainMenuState.MAIN) {
            if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W)) {
                moveSelection(-1);
            } else if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S)) {
                moveSelection(1);
            }

            // controller
            float vertical = Input.GetAxisRaw("XboxVertMove");
            if (vertical != 0) {
                if (!verticalAxisInUse) {
                    moveSelection(vertical > 0 ? -1 : 1);
                    verticalAxisInUse = true;
                }
            } else {
                verticalAxisInUse = false;
            }

            if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.JoystickButton0)) {
                mainMenuManager.performAction(currentSelection);
            }
        }
    }

    // wraps around both ends
    private void moveSelection(int amount) {
        currentSelection += amount;
        if (currentSelection > 5) {
            currentSelection = 0;
        } else if (currentSelection < 0) {
            currentSelection = 5;
        }
        mainMenuManager.setSelectedText(currentSelection);
    }

    public IEnumerator buttonPressed(MainMenuState state) {
        yield return null;
        mainMenuManager.currentState = state;
        if (state == MainMenuState.MAIN) {
            mainMenuManager.setSelectedText(currentSelection);
        }
    }
}
