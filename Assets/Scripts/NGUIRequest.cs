/*
 * Request-in-progress indicator: Enable fades it in and starts a repeating scale pulse, Disable
 * hides it at once, and Reset restores the alpha and scale captured in Awake.
 */
using UnityEngine;

public class NGUIRequest : MonoBehaviour
{
    public TweenAlpha tweenAlpha;
    public TweenScale tweenScale;

    private UIWidget widget;
    private float initialAlpha;
    private Vector3 initialScale;

    private void Awake()
    {
        this.widget = GetComponent<UIWidget>();
        this.initialAlpha = this.widget.alpha;
        this.initialScale = this.widget.transform.localScale;
    }

    public void Enable()
    {
        this.tweenAlpha.PlayForward();

        // PingPong makes the scale tween run back and forth continuously instead of playing once.
        this.tweenScale.style = UITweener.Style.PingPong;
        this.tweenScale.PlayForward();
    }

    public void Disable()
    {
        // Disable stops only the fade-in, so the scale tween keeps running.
        this.tweenAlpha.enabled = false;
        this.widget.alpha = 0;
    }

    public void Reset()
    {
        // Restoring the scale here puts back the size the pulse may have left.
        this.widget.alpha = this.initialAlpha;
        this.widget.transform.localScale = this.initialScale;
    }
}
