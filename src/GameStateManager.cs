/*
 * Holds the game's state, which the other managers read each frame; setGameState only stores the
 * value and tells no one. Instance returns the first active GameStateManager it finds, or makes
 * one on a new object, and keeps it.
 */
using UnityEngine;

/// <summary>
/// Timers, distance and the level's end are counted only while RUNNING.
/// </summary>
public class GameStateManager : MonoBehaviour
{
    public enum GameStates
    {
        HOME,
        RUNNING,
        PAUSED
    }

    public GameStates gameState = GameStates.HOME;

    private static GameStateManager mInstance = null;

    public static GameStateManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = FindObjectOfType(typeof(GameStateManager)) as GameStateManager ?? new GameObject("GameStateManager").AddComponent<GameStateManager>();
            }
            return mInstance;
        }
    }

    public void setGameState(GameStates state)
    {
        gameState = state;
    }
}
