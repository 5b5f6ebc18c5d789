/*
 * Drives the main menu screen: it swaps the main panel for the options, how-to-play, leaderboard
 * or credits panel and back, highlights the selected entry, and runs an entry chosen by index.
 * Every open or close also hides or shows the counter, toggles the spinning food, and hands the
 * target MainMenuState to MainMenuInputManager's buttonPressed coroutine. Awake first spawns the
 * settings object if it is missing, then looks up the tagged scene objects. Start fetches high
 * scores and builds the text list that setSelectedText and performAction index into.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour
{
    /// <summary>
    /// Only one of these panels is meant to be active at a time, and the main panel's active flag
    /// gates both highlighting and performAction.
    /// </summary>
    public GameObject mainPanel;
    public GameObject optionPanel;
    public GameObject howToPlayPanel;
    public GameObject leaderboardPanel;
    public GameObject creditsPanel;

    // Text List
    private List<Text> textList;

    //  Animation stuff
    public MainMenuState currentState;

    // Main menu stuff
    public Text startText;
    public Text optionsText;
    public Text howToPlayText;
    public Text leaderboardText;
    public Text creditsText;
    public Text exitText;

    // Settings Manager
    public GameObject settings;

    // Colors
    public Color selectedColor;
    /// <summary>
    /// OptionInputController also reads selectedColor and nonSelectedColor for its own highlight.
    /// </summary>
    public Color nonSelectedColor;

    // Game Objects
    private LeaderboardManager leaderboardManager;
    private PokeFoodController pokeFoodController;
    private CounterHiderController counterHiderController;
    private MainMenuInputManager mainMenuInputManager;

    void Awake()
    {
        checkForSettingsSpawn();

        leaderboardManager = gameObject.GetComponent<LeaderboardManager>();
        pokeFoodController = GameObject.FindGameObjectWithTag("SpinningFood").GetComponent<PokeFoodController>();
        counterHiderController = GameObject.FindGameObjectWithTag("HidingCounter").GetComponent<CounterHiderController>();
        mainMenuInputManager = gameObject.GetComponent<MainMenuInputManager>();
    }

    void Start()
    {
        leaderboardManager.downloadHighScores();
        setTextList();
        // Index 0 is the start entry, so the menu opens with Start highlighted.
        setSelectedText(0);
    }

    public void startClicked()
    {
        SceneManager.LoadScene("MainScene");
    }

    public void optionsClicked()
    {
        counterHiderController.hideCounter();
        mainPanel.SetActive(false);
        optionPanel.SetActive(true);
        // toggleShowingFood flips rather than sets, so each open must be matched by exactly one
        // close below, or the food's visibility ends up inverted.
        pokeFoodController.toggleShowingFood();
        // The coroutine receives the state the menu is moving to, and every open and close handler
        // follows this same pattern.
        StartCoroutine(mainMenuInputManager.buttonPressed(MainMenuState.OPTIONS));
    }

    public void howToPlayClicked()
    {
        counterHiderController.hideCounter();
        howToPlayPanel.SetActive(true);
        mainPanel.SetActive(false);
        pokeFoodController.toggleShowingFood();
        StartCoroutine(mainMenuInputManager.buttonPressed(MainMenuState.HOW_TO_PLAY));
    }

    public void leaderboardClicked()
    {
        counterHiderController.hideCounter();
        leaderboardPanel.SetActive(true);
        mainPanel.SetActive(false);
        pokeFoodController.toggleShowingFood();
        StartCoroutine(mainMenuInputManager.buttonPressed(MainMenuState.LEADERBOARD));
    }

    public void creditsClicked()
    {
        counterHiderController.hideCounter();
        creditsPanel.SetActive(true);
        mainPanel.SetActive(false);
        pokeFoodController.toggleShowingFood();
        StartCoroutine(mainMenuInputManager.buttonPressed(MainMenuState.CREDITS));
    }

    public void exitClicked()
    {
        Application.Quit();
    }

    public void optionsClosed()
    {
        // Undoes optionsClicked: counter shown, food toggled back, main panel restored and MAIN
        // passed on.
        optionPanel.SetActive(false);
        counterHiderController.showCounter();
        pokeFoodController.toggleShowingFood();
        mainPanel.SetActive(true);
        StartCoroutine(mainMenuInputManager.buttonPressed(MainMenuState.MAIN));
    }

    public void howToPlayClosed()
    {
        counterHiderController.showCounter();
        mainPanel.SetActive(true);
        howToPlayPanel.SetActive(false);
        pokeFoodController.toggleShowingFood();
        StartCoroutine(mainMenuInputManager.buttonPressed(MainMenuState.MAIN));
    }

    public void leaderboardClosed()
    {
        counterHiderController.showCounter();
        mainPanel.SetActive(true);
        leaderboardPanel.SetActive(false);
        pokeFoodController.toggleShowingFood();
        StartCoroutine(mainMenuInputManager.buttonPressed(MainMenuState.MAIN));
    }

    public void creditsClosed()
    {
        counterHiderController.showCounter();
        mainPanel.SetActive(true);
        creditsPanel.SetActive(false);
        pokeFoodController.toggleShowingFood();
        StartCoroutine(mainMenuInputManager.buttonPressed(MainMenuState.MAIN));
    }

    private void setTextList()
    {
        // This order fixes the indices used by setSelectedText and performAction: 0 start, 1
        // options, 2 how to play, 3 leaderboard, 4 credits, 5 exit.
        textList = new List<Text>()
        {
            startText,
            optionsText,
            howToPlayText,
            leaderboardText,
            creditsText,
            exitText
        };
    }

    public void setSelectedText(int selectedMenuItem)
    {
        // Does nothing while the main panel is hidden, and an index outside 0 to 5 leaves every
        // entry in the non-selected colour.
        if (mainPanel.activeSelf == true)
        {
            for (int i = 0; i < textList.Count; i++)
            {
                if (i == selectedMenuItem)
                {
                    textList[i].color = selectedColor;
                }
                else
                {
                    textList[i].color = nonSelectedColor;
                }
            }
        }
    }

    public void performAction(int currentSelection)
    {
        // Selections made while a sub-panel is open are ignored, and values other than 0 to 5 fall
        // through the switch with no effect.
        if (mainPanel.activeInHierarchy == true)
        {

            switch (currentSelection)
            {
                case 0:
                    startClicked();
                    break;
                case 1:
                    optionsClicked();
                    break;
                case 2:
                    howToPlayClicked();
                    break;
                case 3:
                    leaderboardClicked();
                    break;
                case 4:
                    creditsClicked();
                    break;
                case 5:
                    exitClicked();
                    break;
            }
        }
    }

    private void checkForSettingsSpawn()
    {
        // The prefab is instantiated only when no object tagged Settings exists, so calling this
        // with one already present adds no second copy.
        if (GameObject.FindGameObjectWithTag("Settings") == null)
        {
            Instantiate(settings, new Vector3(0, 0, 0), Quaternion.identity);
        }
    }
}
