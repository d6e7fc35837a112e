using System;

/// <summary>
/// The saved game. Distances are in km and speeds in kph; each collected item earns ITEM_MONEY and
/// ITEM_SCORE.
/// </summary>
[Serializable]
public class GameData
{
    public const int ITEM_MONEY = 10;
    public const int ITEM_SCORE = 100;

    public int totalMoney;
    public int totalScore;
    public int bestItemsCollected;
    public int currentItemsCollected;
    public int playerCrashAllowance;
    public int playerLastAcheivedLevel = 1;
    public int CRASH_ALLOWANCE_COST = 100;

    public float totalDistance;
    public float bestDistance;
    public float currentDistance;
    public float bestSpeed;
    public float currentBestSpeed;
}
