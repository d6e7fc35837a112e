/*
 * Every frame, refreshes the current and best collected-item labels from game data; the other
 * labels are not set here.
 */
using UnityEngine;

public class UI_GameOver : MonoBehaviour
{
    public UILabel lblCurrentBestSpeed;
    public UILabel lblCurrentDistance;
    public UILabel lblCurrentMoney;
    public UILabel lblCurrentScore;
    public UILabel lblCurrentCollectedItems;
    public UILabel lblBestSpeed;
    public UILabel lblBestDistane;
    public UILabel lblBestCollectedItems;

    void Update()
    {
        lblCurrentCollectedItems.text = "Now: " + GameDataManager.Instance.gameData.currentItemsCollected;

        lblBestCollectedItems.text = "Best: "+ GameDataManager.Instance.gameData.bestItemsCollected;
    }
}
