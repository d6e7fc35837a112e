/*
 * Level-select button that stays dimmed and does nothing until the player has reached its level;
 * once reached, a click starts that level in play.
 */
using UnityEngine;

public class BtnLevel : MonoBehaviour
{
    public int levelNumber = 1;
    private bool isLevelUncloked = false;

    private UIButton uiButton;
    private UISprite uiSprite;

    /// <summary>
    /// Components are cached here because OnEnable, which runs after Awake, needs the sprite.
    /// </summary>
    void Awake()
    {
        uiButton = gameObject.GetComponent<UIButton>();
        uiSprite = gameObject.GetComponent<UISprite>();
    }

    void OnEnable()
    {
        Debug.Log("ENABLING>>> LEVEL BUTTON " + levelNumber);

        // E.g. a last achieved level of 3 unlocks buttons 1 to 3; the check reruns every time the
        // button is enabled.
        if (GameDataManager.Instance.gameData.playerLastAcheivedLevel >= levelNumber)
        {
            isLevelUncloked = true;
            uiSprite.alpha = 1;
        }
        else
        {
            isLevelUncloked = false;
            uiSprite.alpha = 0.5f;
        }
    }

    void OnClick()
    {
        if (isLevelUncloked)
        {
            // Sets the level first, then restarts, switches to running and shows the gameplay UI.
            Managers.Instance.levelManager.startLevel(levelNumber);
            Managers.Instance.gameStartManager.restartGame();
            GameStateManager.Instance.setGameState(GameStateManager.GameStates.RUNNING);
            UIManager.Instance.setUI(UIManager.UIType.GAME_PLAY, true);
        }
        else
        {
            uiSprite.alpha = 0.5f;
        }
    }
}
