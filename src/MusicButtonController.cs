/*
 * Clicking this object's collider flips the shared music setting, rewrites its own label, and
 * starts or stops playback, just as OptionInputController's music entry does. The objects tagged
 * Settings and Music must exist when Awake runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicButtonController : MonoBehaviour
{
    private SettingsStateManager settingsStateManager;
    private MusicManager musicManager;
    private Text musicText;

    void Awake()
    {
        settingsStateManager = GameObject.FindGameObjectWithTag("Settings").GetComponent<SettingsStateManager>();
        musicManager = GameObject.FindGameObjectWithTag("Music").GetComponent<MusicManager>();
        musicText = gameObject.GetComponent<Text>();
    }

    private void OnMouseDown()
    {
        if (settingsStateManager.music)
        {
            settingsStateManager.music = false;
            musicText.text = "Music: Off";
            musicManager.stopMusic();
        }
        else
        {
            settingsStateManager.music = true;
            musicText.text = "Music: On";
            musicManager.startMusic();
        }
    }
}
