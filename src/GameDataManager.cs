/*
 * Holds the GameData the game reads and changes. Instance finds an active GameDataManager, or adds
 * one to a new object, and caches it.
 */
using UnityEngine;

public class GameDataManager : MonoBehaviour
{
    public GameData gameData = new GameData();

    private static GameDataManager mInstance = null;

    public static GameDataManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = FindObjectOfType(typeof(GameDataManager)) as GameDataManager ?? new GameObject("GameDataManager").AddComponent<GameDataManager>();
            }
            return mInstance;
        }
    }
}
