/*
 * Loading overlay: Enable shows it at once at full alpha and Disable fades it out through the
 * tween, both only when animationEnabled is true. Reset restores the alpha captured in Awake.
 */
using UnityEngine;

public class NGUILoad : MonoBehaviour
{
    public TweenAlpha tweenAlpha;
    public bool animationEnabled = true;

    private UIWidget widget;
    private float initialAlpha;

    private void Awake()
    {
        this.widget = GetComponent<UIWidget>();
        this.initialAlpha = this.widget.alpha;
    }

    public void Enable()
    {
        if (this.animationEnabled)
        {
            this.widget.alpha = 1;            
        }
    }

    public void Disable()
    {
        // With animationEnabled false, neither Enable nor Disable changes the overlay, so it keeps
        // its current alpha.
        if (this.animationEnabled)
        {
            this.tweenAlpha.PlayReverse();
        }
    }

    public void Reset()
    {
        this.widget.alpha = this.initialAlpha;
    }
}
