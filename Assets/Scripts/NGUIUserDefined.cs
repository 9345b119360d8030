/*
 * Shows a button overlay with a portrait and a landscape variant, picking the visible one from the
 * orientation observer's events while enabled. Enable assigns the textures, fades the mask in and
 * applies the current orientation at once; Disable hides all three widgets.
 */
using UnityEngine;

public class NGUIUserDefined : MonoBehaviour
{
    public ScreenOrientationObserver orientationObserver;

    public TweenAlpha udPortrait;
    public TweenAlpha udLandscape;

    public UITexture textureMask;
    public UITexture texturePortrait;
    public UITexture textureLandscape;

    private bool isEnabled = false;

    void Awake()
    {
        orientationObserver.OnOrientationHasChanged += OrientationHasChanged;
    }

    void OnDestroy()
    {
        orientationObserver.OnOrientationHasChanged -= OrientationHasChanged;
    }

    void OrientationHasChanged(ScreenOrientation currentOrientation)
    {
        // While disabled, orientation changes are ignored, so both variants stay hidden after
        // Disable.
        if (isEnabled)
        {
            // Only ScreenOrientation.Landscape selects the landscape widget; every other value,
            // including LandscapeRight, shows the portrait one.
            if (currentOrientation == ScreenOrientation.Landscape)
            {
                udPortrait.gameObject.GetComponent<UIWidget>().alpha = 0.0f;
                udLandscape.gameObject.GetComponent<UIWidget>().alpha = 1.0f;
            }
            else
            {
                udPortrait.gameObject.GetComponent<UIWidget>().alpha = 1.0f;
                udLandscape.gameObject.GetComponent<UIWidget>().alpha = 0.0f;
            }
        }
    }

    public void Enable(Texture2D buttonTexture, Texture2D maskTexture)
    {
        isEnabled = true;

        // Assigns only when the current texture is null or differs from the new one.
        if (texturePortrait.mainTexture == null || texturePortrait.mainTexture != buttonTexture)
        {
            texturePortrait.mainTexture = buttonTexture;
        }

        if (textureLandscape.mainTexture == null || textureLandscape.mainTexture != buttonTexture)
        {
            textureLandscape.mainTexture = buttonTexture;
        }

        if (textureMask.mainTexture == null || textureMask.mainTexture != maskTexture)
        {
            textureMask.mainTexture = maskTexture;
        }

        textureMask.gameObject.GetComponent<TweenAlpha>().PlayForward();

        // Without this call the widgets would keep their old alpha until the next orientation
        // event.
        OrientationHasChanged(orientationObserver.currentOrientation);
    }

    public void Disable()
    {
        isEnabled = false;

        udLandscape.gameObject.GetComponent<UIWidget>().alpha = 0.0f;
        udPortrait.gameObject.GetComponent<UIWidget>().alpha = 0.0f;
        textureMask.gameObject.GetComponent<UIWidget>().alpha = 0.0f;
    }
}
