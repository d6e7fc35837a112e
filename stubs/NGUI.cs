// Stand-in for NGUI, the UI framework: only the members the game's scripts call. NGUI's touch input,
// which sends OnClick and OnPress to the touched object, is the host's part (example/).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public float alpha = 1;
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
}

public class UIButton : MonoBehaviour
{
}

public static class NGUITools
{
    public static void SetActiveSelf(GameObject go, bool state)
    {
        go.SetActive(state);
    }
}
