/*
 * restartGame resets the run's counters, the current-run GameData fields, the car's pose and
 * motion and each driving button, then restarts the current level in LEVEL_MODE. Awake records the
 * car's starting pose, so Managers.playerManager must be wired before this component wakes; in
 * GameScene all wiring finishes before any Awake.
 */
using UnityEngine;

/// <summary>
/// Begins a run from where the car stood when the scene loaded.
/// </summary>
public class GameStartManager : MonoBehaviour
{
    public BtnVehicle[] btnVehicles;

    private Vector3 carStartPosition;
    private Quaternion carStartRotation;

    void Awake()
    {
        carStartPosition = Managers.Instance.playerManager.transform.position;
        carStartRotation = Managers.Instance.playerManager.transform.rotation;
    }

    public void restartGame()
    {
        Managers.Instance.timeManager.timer = 0;
        Managers.Instance.timeManager.countDown = TimeManager.LEVEL_TIME;
        Managers.Instance.collisionDetector.collisonCounter = 0;
        Managers.Instance.playerManager.distance = 0;
        // Clearing this lets GameEndManager record the run that now begins exactly once.
        Managers.Instance.gameEndManager.isRunRecorded = false;

        GameData gameData = GameDataManager.Instance.gameData;
        gameData.currentItemsCollected = 0;
        gameData.currentDistance = 0;
        gameData.currentBestSpeed = 0;

        GameObject car = Managers.Instance.playerManager.gameObject;
        car.transform.position = carStartPosition;
        car.transform.rotation = carStartRotation;
        car.rigidbody.velocity = Vector3.zero;
        car.rigidbody.angularVelocity = Vector3.zero;

        foreach (BtnVehicle btnVehicle in btnVehicles)
        {
            btnVehicle.reset();
        }

        if (Managers.Instance.gameEndManager.gameMode == GameEndManager.GameMode.LEVEL_MODE)
        {
            Managers.Instance.levelManager.startLevel(Managers.Instance.levelManager.currentLevel);
        }
    }
}
