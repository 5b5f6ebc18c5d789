/*
 * Runs the end-of-game menu. On enable it fetches the managers and writes the goal-reached
 * message. Each frame it reads the arrow and A/D keys, Space/Return, the "XboxHorMove" axis and
 * joystick button 0 to move a highlight between two texts and act on it. One selection index
 * drives both the colouring in setSelectedText and the choice in makeSelection. That choice either
 * loads the main menu scene or swaps this panel for the score submission panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EndGamePanelController : MonoBehaviour
{
    public Text endText;
    public Text mainText;
    public Text submitText;
    public GameObject submitScorePanel;
    public GameObject endGamePanel;

    /// <summary>
    /// Index into textList, where 0 is the main menu text and 1 is the submit text; the arrow
    /// methods keep it in that range.
    /// </summary>
    private int currentSelection = 0;
    private List<Text> textList;
    /// <summary>
    /// Latch that turns the analog axis into single steps: it is set after one move and cleared
    /// only when the axis reads exactly 0.
    /// </summary>
    private bool horizontalAxisInUse = false;
    private StateManager stateManager;
    private UiManager uiManager;


    // Start is called before the first frame update
    void Start()
    {
        textList = new List<Text>()
        {
            mainText,
            submitText
        };

        // OnEnable runs before Start, so stateManager is already set when the colours are read
        // here.
        setSelectedText();
    }

    // Update is called once per frame
    void Update()
    {
        if (this.gameObject.activeSelf)
        {
            if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A))
            {
                moveArrowLeft();
            }
            else if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D))
            {
                moveArrowRight();
            }
            else if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return))
            {
                makeSelection();
            }
            // If the stick is held right for many frames, the selection moves once; the axis must
            // return to 0 before the next move.
            if (Input.GetAxisRaw("XboxHorMove") > 0)
            {
                if (!horizontalAxisInUse)
                {
                    moveArrowRight();
                    horizontalAxisInUse = true;
                }
            }
            else if (Input.GetAxisRaw("XboxHorMove") < 0)
            {
                if (!horizontalAxisInUse)
                {
                    moveArrowLeft();
                    horizontalAxisInUse = true;
                }
            }
            if (Input.GetAxisRaw("XboxHorMove") == 0)
            {
                horizontalAxisInUse = false;
            }
            if (Input.GetKeyDown(KeyCode.JoystickButton0))
            {
                makeSelection();
            }
        }
    }

    // Whenever the end game panel activates, grab some required info
    private void OnEnable()
    {
        GameObject managers = GameObject.FindGameObjectWithTag("Managers");
        this.stateManager = managers.GetComponent<StateManager>();
        this.uiManager = managers.GetComponent<UiManager>();
        this.endText.text = this.stateManager.endGameGoal + " prestige reached in " + this.stateManager.convertScoreToDays();
    }

    // Move the arrow to the left
    private void moveArrowLeft()
    {
        // Both arrow methods wrap around the two options: left from 0 goes to 1, and right from 1
        // goes to 0.
        if (currentSelection == 0)
        {
            currentSelection = 1;
        }
        else
        {
            currentSelection--;
        }
        setSelectedText();
    }

    // Move the arrow to the right
    private void moveArrowRight()
    {
        if (currentSelection == 1)
        {
            currentSelection = 0;
        }
        else
        {
            currentSelection++;
        }
        setSelectedText();
    }

    // Set which texts are selected
    private void setSelectedText()
    {
        for (int i = 0; i < textList.Count; i++)
        {
            if (i == currentSelection)
            {
                textList[i].color = stateManager.selectedColor;
            }
            else
            {
                textList[i].color = stateManager.unselectedColor;
            }
        }
    }

    // Select the current item
    private void makeSelection()
    {
        switch (currentSelection)
        {
            // Main Menu
            case 0:
                SceneManager.LoadScene("MainMenu");
                break;

            // Submit score to leaderboard
            case 1:
                endGamePanel.SetActive(false);
                submitScorePanel.SetActive(true);
                break;
        }
    }
}
