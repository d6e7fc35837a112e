/*
 * Home-menu labels; only the best collected-items label is refreshed, every frame, from game data.
 */
using UnityEngine;

public class UI_Home : MonoBehaviour
{
    public UILabel lblTotalMoney;
    public UILabel lblTotalScore;
    public UILabel lblTotalDistance;
    public UILabel lblBestSpeed;
    public UILabel lblBestDistane;
    public UILabel lblBestItemsCollected;
    public UILabel lblPlayerCrashAllowance;
    public UILabel lblPlayerCrashAllowanceCost;
    public UILabel lblChaseStage;

    void Update()
    {
        lblBestItemsCollected.text = "BEST: " + GameDataManager.Instance.gameData.bestItemsCollected;
    }
}
