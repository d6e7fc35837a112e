/*
 * Keeps GameDataManager's GameData in an XML file. Awake replaces the in-memory data with the
 * file's contents when the file exists; otherwise the defaults stay. saveGame creates the folder
 * if needed and overwrites the file with the current data. Instance finds an active
 * DatabaseManager or adds one to a new object.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Reads the saved game when the game starts and writes it to one file in the persistent data folder.
/// </summary>
public class DatabaseManager : MonoBehaviour
{
    private const string SAVE_FILE = "gameData.xml";

    private static DatabaseManager mInstance = null;

    public static DatabaseManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = FindObjectOfType(typeof(DatabaseManager)) as DatabaseManager ?? new GameObject("DatabaseManager").AddComponent<DatabaseManager>();
            }
            return mInstance;
        }
    }

    private static string savePath
    {
        get { return Path.Combine(Application.persistentDataPath, SAVE_FILE); }
    }

    void Awake()
    {
        if (File.Exists(savePath))
        {
            using (FileStream stream = File.OpenRead(savePath))
            {
                GameDataManager.Instance.gameData = (GameData)new XmlSerializer(typeof(GameData)).Deserialize(stream);
            }
        }
    }

    public void saveGame()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        using (FileStream stream = File.Create(savePath))
        {
            new XmlSerializer(typeof(GameData)).Serialize(stream, GameDataManager.Instance.gameData);
        }
    }

    public void updateCrashAllowanceCost()
    {
        // Doubles the cost on each call, from 100 to 200 to 400. The new value reaches the file
        // only at the next saveGame.
        GameDataManager.Instance.gameData.CRASH_ALLOWANCE_COST = GameDataManager.Instance.gameData.CRASH_ALLOWANCE_COST * 2;
    }
}
