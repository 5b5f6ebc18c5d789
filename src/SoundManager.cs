/*
 * Plays the game's sound effects on this object's AudioSource, unless sound effects are turned
 * off in the settings.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public AudioClip moneySound;
    public AudioClip errorSound;
    public AudioClip doneCookingSound;
    public AudioClip chopSound;
    public AudioClip putDownSound;
    public AudioClip movementSound;

    private AudioSource audioSource;
    private SettingsStateManager settings;

    void Awake() {
        audioSource = gameObject.GetComponent<AudioSource>();
        // no settings object (game scene started on its own): sounds play
        GameObject settingsObject = GameObject.FindGameObjectWithTag("Settings");
        if (settingsObject != null) {
            settings = settingsObject.GetComponent<SettingsStateManager>();
        }
    }

    public void playMoneySound() {
        play(moneySound);
    }

    public void playErrorSound() {
        play(errorSound);
    }

    public void playDoneCookingSound() {
        play(doneCookingSound);
    }

    public void playChopSound() {
        play(chopSound);
    }

    public void playPutDownSound() {
        play(putDownSound);
    }

    public void playMovementSound() {
        play(movementSound);
    }

    private void play(AudioClip clip) {
        if (settings == null || settings.soundFx) {
            audioSource.PlayOneShot(clip);
        }
    }
}
