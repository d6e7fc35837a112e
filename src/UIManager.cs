/*
 * Singleton that switches between the gameplay panel and the main-menu panel. setUI hides one
 * panel, asks the main menu to show the requested sub-menu where needed, activates the target
 * panel and records the current UI. At start both panels are hidden and the home menu is shown.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {

	public enum UIType {
		NONE,
		GAME_PLAY,
		MAIN_MENU_HOME,
		MAIN_MENU_LEVELS,
		MAIN_MENU_PAUSE,
		MAIN_MENU_GAME_OVER,
		MAIN_MENU_GAME_WIN
	}

	public UIType currentUI;

	public UI_GamePlay uiGamePlay;
	public UI_MainMenu uiManinMenu;
	
	/// <summary>
	/// Holds the single instance, set either by Awake or by the first Instance call.
	/// </summary>
	private static UIManager mInstance = null;

	void Start () {
		resetAllUIs();
		setUI(UIType.MAIN_MENU_HOME, true);
	}

	public void resetAllUIs () {
		NGUITools.SetActiveSelf(uiGamePlay.gameObject, false);
		NGUITools.SetActiveSelf(uiManinMenu.gameObject, false);
	}
	
	public static bool isActive
	{
		get
		{
			// Reports whether an instance exists without creating one, unlike Instance.
			return mInstance != null;
		}
	}
	
	public static UIManager Instance
	{
		get
		{
			if (mInstance == null) 
			{
				// When none is assigned, a manager already in the scene is used; a new object,
				// kept across scene loads, is created only when none exists.
				mInstance = FindObjectOfType(typeof(UIManager)) as UIManager;
				
				if (mInstance == null) 
				{
					GameObject obj = new GameObject("UIManager");
					GameObject.DontDestroyOnLoad(obj);
					mInstance = obj.AddComponent<UIManager>();
				}
			}
			return mInstance;
		}
	}
	
	void Awake()
	{
		if (mInstance == null) 
		{
			mInstance = this;
			GameObject.DontDestroyOnLoad(gameObject);
		}
		else 
		{
			// A later duplicate destroys its own object, so only the first manager stays.
			GameObject.Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// The active flag applies only to the target panel; the other panel is always hidden.
	/// </summary>
	public void setUI(UIType type, bool active) {

		switch (type) {
			
            case UIType.GAME_PLAY:
                NGUITools.SetActiveSelf(uiManinMenu.gameObject, false);
                NGUITools.SetActiveSelf(uiGamePlay.gameObject, active);
                // The gameplay panel gets a 0.4 second scale punch on each switch.
                iTween.PunchScale(uiGamePlay.gameObject, new Vector3(1.005f, 1.005f, 1.005f), 0.4f);
                break;

			case UIType.MAIN_MENU_HOME:
				NGUITools.SetActiveSelf(uiGamePlay.gameObject, false);
				// The sub-menu is chosen before the menu panel is activated.
				uiManinMenu.setMenu(UIType.MAIN_MENU_HOME);
				NGUITools.SetActiveSelf(uiManinMenu.gameObject, active);
				break;
				
			case UIType.MAIN_MENU_PAUSE:
				NGUITools.SetActiveSelf(uiGamePlay.gameObject, false);
				uiManinMenu.setMenu(UIType.MAIN_MENU_PAUSE);
				NGUITools.SetActiveSelf(uiManinMenu.gameObject, active);
				break;

			case UIType.MAIN_MENU_LEVELS:
				NGUITools.SetActiveSelf(uiGamePlay.gameObject, false);
				uiManinMenu.setMenu(UIType.MAIN_MENU_LEVELS);
				NGUITools.SetActiveSelf(uiManinMenu.gameObject, active);
				break;
				
			case UIType.MAIN_MENU_GAME_OVER:
				NGUITools.SetActiveSelf(uiGamePlay.gameObject, false);
				uiManinMenu.setMenu(UIType.MAIN_MENU_GAME_OVER);
				NGUITools.SetActiveSelf(uiManinMenu.gameObject, active);
				break;

			case UIType.MAIN_MENU_GAME_WIN:
				NGUITools.SetActiveSelf(uiGamePlay.gameObject, false);
				uiManinMenu.setMenu(UIType.MAIN_MENU_GAME_WIN);
				NGUITools.SetActiveSelf(uiManinMenu.gameObject, active);
				break;

			default:
				break;
		}

        // Recorded for every type, including NONE, even though NONE changes no panel.
        currentUI = type;
	}

}
