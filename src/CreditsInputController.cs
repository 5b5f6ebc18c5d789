using UnityEngine;

public class CreditsInputController : MonoBehaviour
{
    MainMenuManager mainMenuManager;

    void Awake() {
        mainMenuManager = gameObject.GetComponent<MainMenuManager>();
    }

    void Update() {
        if(mainMenuManager.currentState == MainMenuState.CREDITS) {
            if(Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetKeyDown(KeyCode.JoystickButton1)) {
                mainMenuManager.creditsClosed();
            }
        }
    }
}
