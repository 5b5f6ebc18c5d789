/*
 * Writes the music and sound-effect labels from the shared settings once, at Start. Later changes
 * to those settings are not reflected in these labels by this script.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsPanelController : MonoBehaviour
{
    public Text sfxText;
    public Text musicText;
    private SettingsStateManager settingsStateManager;

    // Start is called before the first frame update
    void Start()
    {
        settingsStateManager = GameObject.FindGameObjectWithTag("Settings").GetComponent<SettingsStateManager>();

        if (settingsStateManager.music)
        {
            musicText.text = "Music: ON";
        }
        else
        {
            musicText.text = "Music: OFF";
        }

        if (settingsStateManager.soundFx)
        {
            sfxText.text = "Sound Effects: ON";
        }
        else
        {
            sfxText.text = "Sound Effects: OFF";
        }
    }
}
