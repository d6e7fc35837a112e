/*
 * Main-menu panel holding five sub-menus. setMenu hides all of them, then activates the panel
 * itself and the one sub-menu matching the requested UI type, so at most one sub-menu is visible
 * at a time.
 */
using UnityEngine;

public class UI_MainMenu : MonoBehaviour
{
    public UIWidget UI_Home;
    public UIWidget UI_Levels;
    public UIWidget UI_GameOver;
    public UIWidget UI_GameWin;
    public UIWidget UI_Pause;

    /// <summary>
    /// Types with no sub-menu, such as NONE or GAME_PLAY, change nothing.
    /// </summary>
    public void setMenu(UIManager.UIType type)
    {
        switch (type)
        {
            case UIManager.UIType.MAIN_MENU_HOME:
                resetAllMenus();
                setMenuWithAnimation(UI_Home);
                break;

            case UIManager.UIType.MAIN_MENU_LEVELS:
                resetAllMenus();
                setMenuWithAnimation(UI_Levels);
                break;

            case UIManager.UIType.MAIN_MENU_PAUSE:
                resetAllMenus();
                setMenuWithAnimation(UI_Pause);
                break;

            case UIManager.UIType.MAIN_MENU_GAME_OVER:
                resetAllMenus();
                setMenuWithAnimation(UI_GameOver);
                break;

            case UIManager.UIType.MAIN_MENU_GAME_WIN:
                resetAllMenus();
                setMenuWithAnimation(UI_GameWin);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Hiding all five first means a switch never leaves the previous menu visible.
    /// </summary>
    void resetAllMenus()
    {
        NGUITools.SetActiveSelf(UI_Home.gameObject, false);
        NGUITools.SetActiveSelf(UI_Pause.gameObject, false);
        NGUITools.SetActiveSelf(UI_Levels.gameObject, false);
        NGUITools.SetActiveSelf(UI_GameOver.gameObject, false);
        NGUITools.SetActiveSelf(UI_GameWin.gameObject, false);
    }

    /// <summary>
    /// Activates the panel as well, so the sub-menu shows even when the panel was hidden.
    /// </summary>
    void setMenuWithAnimation(UIWidget newMenu)
    {
        NGUITools.SetActiveSelf(gameObject, true);
        NGUITools.SetActiveSelf(newMenu.gameObject, true);
    }
}
