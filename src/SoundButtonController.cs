/*
 * Text button that toggles the sound-effect flag on the persistent settings object found by the
 * "Settings" tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButtonController : MonoBehaviour
{ 
    SettingsStateManager settingsStateManager;
    Text soundText;

    private void Awake()
    {
        settingsStateManager = GameObject.FindGameObjectWithTag("Settings").GetComponent<SettingsStateManager>();
        soundText = gameObject.GetComponent<Text>();
    }
    private void OnMouseDown()
    {
        // The label is written only on click, showing the new state after each flip.
        if (settingsStateManager.soundFx)
        {
            settingsStateManager.soundFx = false;
            soundText.text = "Sound Effects: Off";
        }
        else
        {
            settingsStateManager.soundFx = true;
            soundText.text = "Sound Effects: On";
        }
        
    }
}
