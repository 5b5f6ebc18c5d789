/*
 * Drives the heads-up display: a shift clock, money and prestige readouts, the held item's name
 * and timed announcements. Money and item text come from the StateManager and StringManager cached
 * in Awake. After startTimer, Update advances secondsCount each frame and updateTimer turns it
 * into clock text until stopTimer.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;
using System.Collections.Generic;

public class UiManager : MonoBehaviour
{
  public Text timeText;
  public Text moneyText;
  public Text presitgeText;
  public GameObject currentItemPanel;
  public Text currentItemText;
  public Text eventText;

  private bool timerOn = false;
  private float secondsCount;
  public int hoursShown;
  public int minutesShown;
  private string timeSuffix;
  private int minutesCount;

  private StateManager stateManager;
  private StringManager stringManager;

  /// <summary>
  /// Both components are looked up on this same GameObject, and Awake runs before Start, so
  /// setMoneyText in Start can already use stateManager.
  /// </summary>
  void Awake()
  {
    stateManager = gameObject.GetComponent<StateManager>();
    stringManager = gameObject.GetComponent<StringManager>();
  }

	void Start()
  {
    hoursShown = 11;
    // At 12 seconds per hour, 132 seconds puts the clock at 11:00.
    secondsCount = 132;
    timeSuffix = "am";
    setMoneyText();
    timeText.text = "Press enter when ready";
	}

  void Update()
  {
    if (timerOn)
			updateTimer();
  }

	/// <summary>
	/// A coroutine that must be passed to StartCoroutine; the text shows for three seconds of
	/// scaled game time.
	/// </summary>
	public IEnumerator announceEvent(string announcement)
  {
		eventText.enabled = true;
    eventText.text = announcement;
    yield return new WaitForSeconds(3f); // waits 3 seconds
    eventText.enabled = false;
	}

  public void setCurrentItemText(Item item)
  {
    currentItemText.text = stringManager.getStringFromItem(item);
  }

  public void clearText()
  {
    currentItemText.text = string.Empty;
  }

  public void setMoneyText()
  {
    moneyText.text = stateManager.getMoneyString();
  }

  public void updatePrestigeText(int newPrestigeValue)
  {
    presitgeText.text = newPrestigeValue + " prestige";
  }

	public void startTimer()
	{
		timerOn = true;
    hoursShown = 11;
    minutesShown = 0;
    timeSuffix = "am";
    secondsCount = 132;
	}

  public void stopTimer()
  {
    timerOn = false;
    timeText.text = "Shift Over";
  }

  public void lastCustomerLeaves()
  {
    timeText.text = "Press enter when ready";
  }

  public void hideUi()
  {
    // eventText is not touched, so a running announcement stays visible.
    timeText.enabled = false;
    moneyText.enabled = false;
    presitgeText.enabled = false;
    currentItemText.enabled = false;

    currentItemPanel.SetActive(false);
  }

  public void showUi()
  {
    timeText.enabled = true;
    moneyText.enabled = true;
    presitgeText.enabled = true;
    currentItemPanel.SetActive(true);
    currentItemText.enabled = true;
  }

  public int getTotalSeconds()
  {
    return Mathf.FloorToInt(secondsCount) + (Mathf.CeilToInt(minutesCount * 60));
  }

  public string getTimeString()
  {
    string seconds;

    if (secondsCount % 60 < 10)
      seconds = "0" + Mathf.FloorToInt(secondsCount % 60);
    else
      seconds = Mathf.FloorToInt(secondsCount % 60).ToString();

    return minutesCount + Mathf.FloorToInt(secondsCount / 60) + ":" + seconds;
  }


	private void updateTimer()
	{

    // 12 seconds = 1 hour
    // 144 seconds = 12 hours

    secondsCount += Time.deltaTime;

    // Each real second is five game minutes: at 137.4, hour is 11 and floor(137.4 % 12) = 5 gives
    // 25, shown as 11:25 am.
    hoursShown = Mathf.FloorToInt(secondsCount / 12);

    minutesShown = Mathf.FloorToInt(secondsCount % 12);

    minutesShown = minutesShown * 5;


    // Only startTimer sets the suffix back to am.
    if (hoursShown > 11)
      timeSuffix = "pm";

    // At 156 seconds the hour is 13, shown as 1:00 pm.
    if (hoursShown > 12)
      hoursShown = hoursShown - 12;

    if (minutesShown < 10)
		  timeText.text = hoursShown + ":" + "0" +  minutesShown + " " + timeSuffix;
    else
      timeText.text = hoursShown + ":" + minutesShown + " " + timeSuffix;
	}

}
