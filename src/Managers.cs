using UnityEngine;

/// <summary>
/// The scene's parts, wired by the scene; the last three are on the player car.
/// </summary>
public class Managers : MonoBehaviour
{
    public LevelManager levelManager;
    public GameStartManager gameStartManager;
    public GameEndManager gameEndManager;
    public GpsManager gpsManager;
    public BusStopManager busStopManager;
    public TimeManager timeManager;

    public CarControlInput carControlInput;
    public PlayerManager playerManager;
    public CollisionDetector collisionDetector;

    private static Managers mInstance = null;

    public static Managers Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = FindObjectOfType(typeof(Managers)) as Managers ?? new GameObject("Managers").AddComponent<Managers>();
            }
            return mInstance;
        }
    }
}
