using UnityEngine;

/// <summary>
/// One photo of the cover flow (CoverFlowComponent's photo template): it shows its texture on its
/// renderer and carries its title, description and timeline label. In full-screen mode it draws
/// its own title and description, which the cover flow stops drawing then.
/// </summary>
public class PhotoComponent : MonoBehaviour
{
    public string photoTitle;
    public string description;
    public UILabel timelineGUIText;

    /// <summary>
    /// Screen rect of the photo, set by the cover flow while the photo is in focus.
    /// </summary>
    public Rect photoInFocusRect;

    private bool inFullScreen;

    public void SetTexture(Texture2D texture)
    {
        renderer.material.mainTexture = texture;
    }

    public void ShowFullScreen()
    {
        inFullScreen = true;
    }

    public void ToggleFullScreenPhotoMode()
    {
        inFullScreen = !inFullScreen;
    }

    void OnGUI()
    {
        if (inFullScreen)
        {
            GUI.Label(photoInFocusRect, photoTitle + "\n" + description);
        }
    }
}
