using UnityEngine;

/// <summary>
/// The player car's speed in kph and the run's distance in km, added only while RUNNING.
/// </summary>
public class PlayerManager : MonoBehaviour
{
    public float speed;
    public float distance;
    public CarSound carSound;

    void Update()
    {
        speed = gameObject.rigidbody.velocity.magnitude * 3.6f;

        if (GameStateManager.Instance.gameState == GameStateManager.GameStates.RUNNING)
        {
            distance = distance + speed * Time.deltaTime / 3600;

            if (speed > GameDataManager.Instance.gameData.currentBestSpeed)
            {
                GameDataManager.Instance.gameData.currentBestSpeed = speed;
            }
        }
    }
}
