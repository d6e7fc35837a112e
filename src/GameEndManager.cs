/*
 * Each frame while RUNNING in LEVEL_MODE, compares CollisionDetector's count with the current
 * level's item count, and checks TimeManager's countdown. endGame records the run, sets the state
 * to HOME and shows the panel it is given; gameEndedByUser only records. recordRun folds the run's
 * items, distance and best speed into the bests and totals, then saves through DatabaseManager.
 */
using System;
using UnityEngine;

/// <summary>
/// Ends a level run when every item of the level is collected (win) or the time runs out (game over),
/// and records each run once.
/// </summary>
public class GameEndManager : MonoBehaviour
{
    public enum GameMode
    {
        FREE_MODE,
        LEVEL_MODE
    }

    public GameMode gameMode = GameMode.FREE_MODE;

    /// <summary>
    /// True until restartGame begins a run, and again once that run is recorded.
    /// </summary>
    public bool isRunRecorded = true;

    void Update()
    {
        if (GameStateManager.Instance.gameState != GameStateManager.GameStates.RUNNING || gameMode != GameMode.LEVEL_MODE)
        {
            return;
        }

        LevelManager levelManager = Managers.Instance.levelManager;
        // currentLevel is 1-based, hence the -1. The win check comes first, so collecting the last
        // item on the frame the time reaches 0 still counts as a win.
        if (Managers.Instance.collisionDetector.collisonCounter >= levelManager.levels[levelManager.currentLevel - 1].levelObjectsCount)
        {
            GameData gameData = GameDataManager.Instance.gameData;
            // This unlocks the next level: winning level 2 sets the value to at least 3, and
            // Math.Max keeps any higher level already reached.
            gameData.playerLastAcheivedLevel = Math.Max(gameData.playerLastAcheivedLevel, levelManager.currentLevel + 1);
            endGame(UIManager.UIType.MAIN_MENU_GAME_WIN);
        }
        else if (Managers.Instance.timeManager.countDown <= 0)
        {
            endGame(UIManager.UIType.MAIN_MENU_GAME_OVER);
        }
    }

    void endGame(UIManager.UIType panel)
    {
        recordRun();
        GameStateManager.Instance.setGameState(GameStateManager.GameStates.HOME);
        UIManager.Instance.setUI(panel, true);
    }

    public void gameEndedByUser()
    {
        recordRun();
    }

    void recordRun()
    {
        // Repeated end paths, such as a user ending a run that already ended, add nothing twice.
        if (isRunRecorded)
        {
            return;
        }
        isRunRecorded = true;

        GameData gameData = GameDataManager.Instance.gameData;
        int items = Managers.Instance.collisionDetector.collisonCounter;
        gameData.currentItemsCollected = items;
        gameData.currentDistance = Managers.Instance.playerManager.distance;
        gameData.bestItemsCollected = Math.Max(gameData.bestItemsCollected, items);
        gameData.bestSpeed = Math.Max(gameData.bestSpeed, gameData.currentBestSpeed);
        gameData.bestDistance = Math.Max(gameData.bestDistance, gameData.currentDistance);
        gameData.totalDistance = gameData.totalDistance + gameData.currentDistance;
        // Example: 3 items add 30 money and 300 score.
        gameData.totalMoney = gameData.totalMoney + items * GameData.ITEM_MONEY;
        gameData.totalScore = gameData.totalScore + items * GameData.ITEM_SCORE;

        DatabaseManager.Instance.saveGame();
    }
}
