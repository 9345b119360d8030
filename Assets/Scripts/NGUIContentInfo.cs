/*
 * Shows a description in a label and fades it in with Enable or out with Disable by running its
 * alpha tween forward or in reverse.
 */
using UnityEngine;

public class NGUIContentInfo : MonoBehaviour
{
    public UILabel label;
    public bool shouldAutoOpen;
    public TweenAlpha tweenAlpha;

    public void Initialize(string description)
    {
        this.label.text = description;
    }

    public void Enable()
    {
        this.tweenAlpha.PlayForward();
    }

    public void Disable()
    {
        this.tweenAlpha.PlayReverse();
    }
}
