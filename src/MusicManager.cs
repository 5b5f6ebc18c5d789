/*
 * Plays a random song from the list and starts another whenever the audio source falls silent,
 * following the shared music setting when a settings component is found.
 */
using System.Collections.Generic;
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    public AudioSource audioSource;
    public List<AudioClip> songs;
    public AudioClip currentSong;

    private int lastSong;
    private bool settingsPresent;
    private SettingsStateManager settingsStateManager;

    private void Awake()
    {
        audioSource = gameObject.GetComponent<AudioSource>();
    }

    // Start is called before the first frame update
    void Start()
    {
        settingsStateManager = GameObject.FindGameObjectWithTag("Settings").GetComponent<SettingsStateManager>();
        // When no settings component is found, startMusic plays regardless of any music setting.
        if (settingsStateManager != null)
        {
            settingsPresent = true;
        }
        else
        {
            settingsPresent = false;
        }
        startMusic();
    }

    private void Update()
    {
        // Starts a new song when one ends. With settings present and music off, this still calls
        // startMusic every frame, but nothing plays.
        if (audioSource.isPlaying == false)
        {
            startMusic();
        }
    }

    public void startMusic()
    {
        if (settingsPresent == true)
        {
            if (settingsStateManager.music == true)
            {
                selectRandomSong();
                audioSource.clip = currentSong;
                audioSource.Play();
            }
        }
        else
        {
            selectRandomSong();
            audioSource.clip = currentSong;
            audioSource.Play();
        }
    }

    public void stopMusic()
    {
        audioSource.Stop();
    }

    private void selectRandomSong()
    {
        int randomSelection = 0;
        // Redraws until the index differs from the last one, with Range's exclusive upper bound
        // giving 0 to Count-1. With three songs and lastSong 1, draws repeat until 0 or 2. Because
        // lastSong starts at 0, the first pick also skips index 0. A single song is picked again;
        // with no songs there is nothing to play.
        while (songs.Count > 1 && randomSelection == lastSong)
        {
            randomSelection = UnityEngine.Random.Range(0, songs.Count);
        }
        lastSong = randomSelection;
        currentSong = songs.Count > 0 ? songs[randomSelection] : null;
    }
}
