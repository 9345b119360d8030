// Stand-in for the NGUI Unity plug-in: widgets (UIWidget, UILabel, UISprite, UITexture), UIRoot and
// Localization. Widgets only hold their values; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;
    public int depth;

    private Transform anchorTarget;

    public float alpha
    {
        get { return color.a; }
        set { Color c = color; c.a = value; color = c; }
    }

    /// <summary>Takes the size of the anchor target: a UIRoot gives the screen in root units.</summary>
    public void UpdateAnchors()
    {
        if (anchorTarget == null)
        {
            return;
        }
        UIRoot root = anchorTarget.GetComponent<UIRoot>();
        UIWidget widget = anchorTarget.GetComponent<UIWidget>();
        if (root != null)
        {
            height = root.activeHeight;
            width = Mathf.RoundToInt((float)root.activeHeight * Screen.width / Screen.height);
        }
        else if (widget != null)
        {
            widget.UpdateAnchors();
            width = widget.width;
            height = widget.height;
        }
    }
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName;
    public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
    public Rect uvRect = new Rect(0f, 0f, 1f, 1f);
}

/// <summary>The UI root; with a fixed size the UI is manualHeight units tall whatever the screen.</summary>
public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;

    public int activeHeight
    {
        get { return manualHeight; }
    }
}

public static class Localization
{
    public static string[] knownLanguages;
    public static string language = "English";
}
