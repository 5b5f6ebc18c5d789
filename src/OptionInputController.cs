/*
 * Handles keyboard and gamepad navigation for the options panel, and acts only while
 * MainMenuManager reports the OPTIONS state. Up and down move a wrapping highlight over three
 * entries. Selecting toggles sound effects, toggles music (also starting or stopping
 * MusicManager), or closes the panel through MainMenuManager.optionsClosed. It reuses the main
 * menu's highlight colours and expects to sit on the same object as MainMenuManager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OptionInputController : MonoBehaviour
{
    public Text sfxText;
    public Text musictext;
    public Text exitText;
    private MainMenuManager mainMenuManager;
    private SettingsStateManager settingsStateManager;
    private MusicManager musicManager;

    private List<Text> textList;
    /// <summary>
    /// Index into textList: 0 sound effects, 1 music, 2 exit; starts at 0.
    /// </summary>
    private int currentSelection;
    /// <summary>
    /// Set after a stick move and cleared only when the axis reads exactly 0, so holding the stick
    /// moves the highlight once per push rather than every frame.
    /// </summary>
    private bool verticalAxisInUse;

    private void Awake()
    {
        mainMenuManager = gameObject.GetComponent<MainMenuManager>();
        settingsStateManager = GameObject.FindGameObjectWithTag("Settings").GetComponent<SettingsStateManager>();
        musicManager = GameObject.FindGameObjectWithTag("Music").GetComponent<MusicManager>();
    }

    // Start is called before the first frame update
    void Start()
    {
        // This order must match the indices that makeSelection switches on.
        textList = new List<Text>
        {
            sfxText,
            musictext,
            exitText
        };

        setSelectedText();
    }

    // Update is called once per frame
    void Update()
    {
        // Every input check is skipped outside the OPTIONS state, so these keys do nothing on
        // other panels; the keyboard else-if chain handles at most one action per frame.
        if (mainMenuManager.currentState == MainMenuState.OPTIONS)
        {
            //Keyboard Controls
            if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S))
            {
                moveArrowDown();
            }
            else if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W))
            {
                moveArrowUp();
            }
            else if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Space))
            {
                makeSelection();
            }

            //Controller Controls
            if (Input.GetAxisRaw("XboxVertMove") > 0)
            {
                    // A positive axis moves up and a negative axis moves down, and the flag blocks
                    // repeats until the stick returns to centre.
                    if (verticalAxisInUse == false)
                    {
                    moveArrowUp();
                        verticalAxisInUse = true;
                    }      
            }
            else if (Input.GetAxisRaw("XboxVertMove") < 0)
            {
                if (verticalAxisInUse == false)
                {
                    moveArrowDown();
                    verticalAxisInUse = true;
                }
            }

            // Only an exact 0 re-arms the stick.
            if (Input.GetAxisRaw("XboxVertMove") == 0)
            {
                verticalAxisInUse = false;
            }

            if (Input.GetKeyDown(KeyCode.JoystickButton0))
            {
                makeSelection();
            }

            if (Input.GetKeyDown(KeyCode.JoystickButton1))
            {
                // The second joystick button acts as back: it jumps to the exit entry, highlights it
                // and closes the panel, leaving currentSelection at 2.
                currentSelection = 2;
                setSelectedText();
                makeSelection();
            }

        }
    }

    private void moveArrowDown()
    {
        // Wraps from the last entry (2) to the first.
        if (currentSelection == 2)
        {
            currentSelection = 0;
        }
        else
        {
            currentSelection = currentSelection + 1;
        }
        setSelectedText();
    }

    private void moveArrowUp()
    {
        // Wraps from the first entry to the last (2).
        if (currentSelection == 0)
        {
            currentSelection = 2;
        }
        else
        {
            currentSelection = currentSelection - 1;
        }
        setSelectedText();
    }

    private void setSelectedText()
    {
        for (int i = 0; i < textList.Count; i++)
        {
            if (i == currentSelection)
            {
                textList[i].color = mainMenuManager.selectedColor;
            }
            else
            {
                textList[i].color = mainMenuManager.nonSelectedColor;
            }
        }
    }

    private void makeSelection()
    {
        switch (currentSelection)
        {
            case 0:
                // Flips the stored flag first, then writes the label from its new value.
                settingsStateManager.soundFx = !settingsStateManager.soundFx;
                if (settingsStateManager.soundFx == true)
                {
                    sfxText.text = "Sound Effects: On";
                }
                else
                {
                    sfxText.text = "Sound Effects: Off";
                }
                break;
            case 1:
                // The same flip, plus starting a new random song or stopping playback to match.
                settingsStateManager.music = !settingsStateManager.music;
                if (settingsStateManager.music == true)
                {
                    musictext.text = "Music: On";
                    musicManager.startMusic();
                }
                else
                {
                    musictext.text = "Music: Off";
                    musicManager.stopMusic();
                }
                break;
            case 2:
                mainMenuManager.optionsClosed();
                break;
        }
    }
}
