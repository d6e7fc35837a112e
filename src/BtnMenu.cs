/*
 * Menu button whose inspector-set type picks one action on click. Each action drives the shared
 * managers in some order: it sets the game mode or level, restarts the game through the start
 * manager, sets the game state and switches the UI. In level or free play it also shows or hides
 * the GPS arrow and the passenger.
 */
using System;
using UnityEngine;

public class BtnMenu : MonoBehaviour
{
    /// <summary>
    /// Set in the inspector; OnClick dispatches on it.
    /// </summary>
    public Type type;

    public enum Type
    {
        HOME,
        START,
        START_FREE,
        START_LEVEL,
        REPLAY,
        RESUME,
        PAUSE,
        RATE,
        NEXT,
        LEVELS
    }

    void OnClick()
    {
        // Each case maps to one action method; any other value does nothing.
        switch (type)
        {
            case Type.HOME:
                doHome();
                break;

            case Type.START:
                doStart();
                break;

            case Type.START_FREE:
                doStartFree();
                break;

            case Type.START_LEVEL:
                doStartLevel();
                break;

            case Type.REPLAY:
                doReplay();
                break;

            case Type.RESUME:
                doResume();
                break;

            case Type.PAUSE:
                doPause();
                break;

            case Type.RATE:
                doRate();
                break;

            case Type.NEXT:
                doNext();
                break;

            case Type.LEVELS:
                doLevels();
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Sets the HOME state before ending the run as user-ended, then shows the home menu.
    /// </summary>
    void doHome()
    {
        GameStateManager.Instance.setGameState(GameStateManager.GameStates.HOME);
        Managers.Instance.gameEndManager.gameEndedByUser();
        UIManager.Instance.setUI(UIManager.UIType.MAIN_MENU_HOME, true);
    }

    void doStart()
    {
        Managers.Instance.gameStartManager.restartGame();
        GameStateManager.Instance.setGameState(GameStateManager.GameStates.RUNNING);
        UIManager.Instance.setUI(UIManager.UIType.GAME_PLAY, true);
    }

    /// <summary>
    /// The free-mode flag is set before restartGame, and levels, the GPS arrow and the passenger
    /// are all hidden so no target is shown.
    /// </summary>
    void doStartFree()
    {
        Managers.Instance.gameEndManager.gameMode = GameEndManager.GameMode.FREE_MODE;
        Managers.Instance.gameStartManager.restartGame();
        Managers.Instance.levelManager.setActiveAllLevels(false);
        Managers.Instance.gpsManager.setActiveArrow(false);
        Managers.Instance.busStopManager.passanger.SetActive(false);
        GameStateManager.Instance.setGameState(GameStateManager.GameStates.RUNNING);
        UIManager.Instance.setUI(UIManager.UIType.GAME_PLAY, true);

    }

    /// <summary>
    /// Sets level mode and shows the arrow and passenger, restarting the game last.
    /// </summary>
    void doStartLevel()
    {
        Managers.Instance.gameEndManager.gameMode = GameEndManager.GameMode.LEVEL_MODE;
        UIManager.Instance.setUI(UIManager.UIType.GAME_PLAY, true);
        GameStateManager.Instance.setGameState(GameStateManager.GameStates.RUNNING);
        Managers.Instance.gpsManager.setActiveArrow(true);
        Managers.Instance.busStopManager.passanger.SetActive(true);
        Managers.Instance.gameStartManager.restartGame();
        
    }

    /// <summary>
    /// Both branches end the run as user-ended and restart. Only the non-level branch also restarts
    /// the current level, and it hides the arrow and passenger where the level branch shows them.
    /// </summary>
    void doReplay()
    {
        if (Managers.Instance.gameEndManager.gameMode == GameEndManager.GameMode.LEVEL_MODE)
        {
            Managers.Instance.gameEndManager.gameEndedByUser();
            Managers.Instance.gameStartManager.restartGame();
            GameStateManager.Instance.setGameState(GameStateManager.GameStates.RUNNING);
            UIManager.Instance.setUI(UIManager.UIType.GAME_PLAY, true);
            Managers.Instance.gpsManager.setActiveArrow(true);
            Managers.Instance.busStopManager.passanger.SetActive(true);
        }
        else
        {
            Managers.Instance.gameEndManager.gameEndedByUser();
            Managers.Instance.gameStartManager.restartGame();
            Managers.Instance.levelManager.startLevel(Managers.Instance.levelManager.currentLevel);
            GameStateManager.Instance.setGameState(GameStateManager.GameStates.RUNNING);
            UIManager.Instance.setUI(UIManager.UIType.GAME_PLAY, true);
            Managers.Instance.gpsManager.setActiveArrow(false);
            Managers.Instance.busStopManager.passanger.SetActive(false);
        }
    }

    /// <summary>
    /// Only the state and UI change, with no restart, so the run continues from where it was
    /// paused.
    /// </summary>
    void doResume()
    {
        GameStateManager.Instance.setGameState(GameStateManager.GameStates.RUNNING);
        UIManager.Instance.setUI(UIManager.UIType.GAME_PLAY, true);
    }

    void doPause()
    {
        GameStateManager.Instance.setGameState(GameStateManager.GameStates.PAUSED);
        UIManager.Instance.setUI(UIManager.UIType.MAIN_MENU_PAUSE, true);
    }

    void doRate()
    {
        App.openAppStore();
    }

    /// <summary>
    /// Restarts, then starts the level after the current one, e.g. current level 2 starts level 3.
    /// </summary>
    void doNext()
    {
        Managers.Instance.gameStartManager.restartGame();
        int levelToStart = Managers.Instance.levelManager.currentLevel + 1;
        Managers.Instance.levelManager.startLevel(levelToStart);
        GameStateManager.Instance.setGameState(GameStateManager.GameStates.RUNNING);
        UIManager.Instance.setUI(UIManager.UIType.GAME_PLAY, true);
    }

    void doLevels()
    {
        // Only the UI changes; the game state is left as it was.
        UIManager.Instance.setUI(UIManager.UIType.MAIN_MENU_LEVELS, true);
    }
}
