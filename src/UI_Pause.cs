/*
 * Every frame, refreshes the total money, score and distance and the best speed and distance;
 * distances show one decimal in km and speed a whole number in kph.
 */
using UnityEngine;

public class UI_Pause : MonoBehaviour
{
    public UILabel lblTotalMoney;
    public UILabel lblTotalScore;
    public UILabel lblTotalDistance;
    public UILabel lblBestSpeed;
    public UILabel lblBestDistane;

    void Update()
    {
        lblTotalMoney.text = GameDataManager.Instance.gameData.totalMoney.ToString();
        lblTotalScore.text = GameDataManager.Instance.gameData.totalScore.ToString();
        lblTotalDistance.text = GameDataManager.Instance.gameData.totalDistance.ToString("0.0") + " km";
        lblBestSpeed.text = GameDataManager.Instance.gameData.bestSpeed.ToString("0") + " kph";
        lblBestDistane.text = GameDataManager.Instance.gameData.bestDistance.ToString("0.0") + " km";
    }
}
