// Stand-in for the NGUI Unity plug-in: tweens (UITweener, TweenAlpha, TweenPosition, TweenScale).
// An enabled tween advances by Time.deltaTime in Update and disables itself when a Once tween ends.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style
    {
        Once,
        Loop,
        PingPong
    }

    public static UITweener current;

    public Style style = Style.Once;
    public float delay;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private float factor;
    private float direction = 1f;
    private bool started;
    private float delayLeft;

    public void PlayForward() { Play(true); }

    public void PlayReverse() { Play(false); }

    public void Play(bool forward)
    {
        direction = forward ? 1f : -1f;
        enabled = true;
        Step(0f);
    }

    /// <summary>Turns the tween around; from the beginning it plays forward.</summary>
    public void Toggle()
    {
        Play(factor > 0f ? direction < 0f : true);
    }

    public void Sample(float f, bool isFinished)
    {
        // Passes the clamped factor straight to OnUpdate, whereas NGUI's UITweener first applies
        // its easing method and animation curve at this point.
        OnUpdate(Mathf.Clamp01(f), isFinished);
    }

    protected abstract void OnUpdate(float f, bool isFinished);

    protected virtual void Update()
    {
        if (enabled)
        {
            // Advances only by the scaled Time.deltaTime, whereas NGUI's tweener can ignore the
            // time scale and step by real time.
            Step(Time.deltaTime);
        }
    }

    private void Step(float delta)
    {
        if (!started)
        {
            started = true;
            delayLeft = delay;
        }
        if (delayLeft > 0f)
        {
            delayLeft -= delta;
            if (delayLeft > 0f)
            {
                return;
            }
            delta = -delayLeft;
        }

        factor = duration > 0f ? factor + direction / duration * delta : (direction > 0f ? 1f : 0f);
        if (style == Style.Loop)
        {
            if (factor > 1f || factor < 0f)
            {
                factor -= (float)System.Math.Floor(factor);
            }
        }
        else if (style == Style.PingPong)
        {
            if (factor > 1f)
            {
                factor = 1f - (factor - (float)System.Math.Floor(factor));
                direction = -direction;
            }
            else if (factor < 0f)
            {
                factor = -factor;
                factor -= (float)System.Math.Floor(factor);
                direction = -direction;
            }
        }

        if (style == Style.Once && (duration == 0f || factor > 1f || factor < 0f))
        {
            factor = Mathf.Clamp01(factor);
            Sample(factor, true);
            enabled = false;
            UITweener previous = current;
            current = this;
            EventDelegate.Execute(onFinished);
            current = previous;
        }
        else
        {
            Sample(factor, false);
        }
    }
}

/// <summary>Tweens the alpha of the widget on the same object.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    private float ownAlpha = 1f;

    public float value
    {
        get
        {
            UIWidget widget = GetComponent<UIWidget>();
            return widget != null ? widget.alpha : ownAlpha;
        }
        set
        {
            UIWidget widget = GetComponent<UIWidget>();
            if (widget != null)
            {
                widget.alpha = value;
            }
            ownAlpha = value;
        }
    }

    protected override void OnUpdate(float f, bool isFinished)
    {
        value = from + (to - from) * f;
    }
}

/// <summary>Tweens transform.localPosition.</summary>
public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Vector3 value
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    protected override void OnUpdate(float f, bool isFinished)
    {
        value = from + (to - from) * f;
    }
}

/// <summary>Tweens transform.localScale.</summary>
public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public Vector3 value
    {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }

    protected override void OnUpdate(float f, bool isFinished)
    {
        value = from + (to - from) * f;
    }
}
