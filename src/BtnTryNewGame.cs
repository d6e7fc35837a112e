/*
 * Button that opens a fixed store page on click; at start it hides itself on every platform except
 * Android and the Mac or Windows editors.
 */
using UnityEngine;


public class BtnTryNewGame : MonoBehaviour
{
    public const string TRY_GAME_URL = "https://play.google.com/store/apps/details?id=com.example.drivinggame";

    void Start()
    {
        if ((Application.platform != RuntimePlatform.Android)
            && (Application.platform != RuntimePlatform.OSXEditor)
            && (Application.platform != RuntimePlatform.WindowsEditor))
        {
            //Deactivate this button
            gameObject.SetActive(false);
        }
    }

    void OnClick()
    {
        Application.OpenURL(TRY_GAME_URL);
    }
}
