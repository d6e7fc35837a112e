using System;
using UnityEngine;

/// <summary>
/// timer counts the run's seconds; in LEVEL_MODE countDown counts the seconds left, never below 0.
/// </summary>
public class TimeManager : MonoBehaviour
{
    public const float LEVEL_TIME = 60;

    public float timer;
    public float countDown = LEVEL_TIME;

    void Update()
    {
        if (GameStateManager.Instance.gameState == GameStateManager.GameStates.RUNNING)
        {
            timer = timer + Time.deltaTime;

            if (Managers.Instance.gameEndManager.gameMode == GameEndManager.GameMode.LEVEL_MODE)
            {
                countDown = Math.Max(0, countDown - Time.deltaTime);
            }
        }
    }

    /// <summary>
    /// Whole minutes and seconds as "mm:ss".
    /// </summary>
    public static string getGameTime(float seconds)
    {
        int wholeSeconds = (int)seconds;
        return (wholeSeconds / 60).ToString("00") + ":" + (wholeSeconds % 60).ToString("00");
    }
}
