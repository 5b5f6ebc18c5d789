using UnityEngine;

public class CreditsButtonController : MonoBehaviour
{
    MainMenuManager mainMenuManager;

    void Awake() {
        mainMenuManager = GameObject.FindGameObjectWithTag("Managers").GetComponent<MainMenuManager>();
    }

    void OnMouseDown() {
        mainMenuManager.creditsClicked();
    }
}
