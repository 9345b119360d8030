using UnityEngine;

/// <summary>
/// One photo of the cover flow (CoverFlowComponent's photo template): it shows its texture on its
/// renderer and carries its title, description and timeline label.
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

    public void SetTexture(Texture2D texture)
    {
        renderer.material.mainTexture = texture;
    }

    public void ShowFullScreen()
    {
    }

    public void ToggleFullScreenPhotoMode()
    {
    }
}
