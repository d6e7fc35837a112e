/*
 * On click, buys one crash allowance if the total money covers its cost, then refreshes the cost
 * and saves the game.
 */
using UnityEngine;

public class BtnBuyCrashAllowance : MonoBehaviour {

    void OnClick()
    {
        int remainingMoney = GameDataManager.Instance.gameData.totalMoney;
        // The purchase goes ahead when money exactly equals the cost, e.g. 30 money and a cost of
        // 30 leaves 0.
        if (remainingMoney - GameDataManager.Instance.gameData.CRASH_ALLOWANCE_COST >= 0)
        {
            //Remove money
            GameDataManager.Instance.gameData.totalMoney = GameDataManager.Instance.gameData.totalMoney - GameDataManager.Instance.gameData.CRASH_ALLOWANCE_COST;

            //Add crash allowance
            GameDataManager.Instance.gameData.playerCrashAllowance = GameDataManager.Instance.gameData.playerCrashAllowance + 1;

            // Runs after both changes so the saved data includes the lower money and the added
            // allowance.
            DatabaseManager.Instance.updateCrashAllowanceCost();
            DatabaseManager.Instance.saveGame();
        }
        else
        {
            Debug.Log("Not enough money!");
        }
    }
}
