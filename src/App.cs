/*
 * Opens the address held in APP_STORE_URL through Application.OpenURL.
 */
using UnityEngine;

public class App
{
    public const string APP_STORE_URL = "https://play.google.com/store/apps/details?id=com.example.citydriving";

    public static void openAppStore()
    {
        Application.OpenURL(APP_STORE_URL);
    }
}
