/*
 * The main-menu screens, including the loading screen.
 */
using UnityEngine;

public enum MainMenuState
{
  MAIN,
  OPTIONS,
  HOW_TO_PLAY,
  LEADERBOARD,
  CREDITS,
  LOADING
}
