// Stand-in for the LeanTween Unity plug-in: value tweens as far as the project calls them. Each
// tween runs on a component added to the target object and moves its value over frames.
using System;
using UnityEngine;

public static class LeanTween
{
    public static LTDescr value(GameObject target, Action<float> onUpdate, float from, float to, float time)
    {
        return Start(target, time, t => onUpdate(Mathf.Lerp(from, to, t)));
    }

    public static LTDescr value(GameObject target, Action<Vector3> onUpdate, Vector3 from, Vector3 to, float time)
    {
        return Start(target, time, t => onUpdate(Vector3.Lerp(from, to, t)));
    }

    static LTDescr Start(GameObject target, float time, Action<float> apply)
    {
        LTDescr tween = target.AddComponent<LTDescr>();
        tween.duration = time;
        tween.apply = apply;
        return tween;
    }
}

/// <summary>A running tween: applies its value each frame and calls back when it ends.</summary>
public class LTDescr : MonoBehaviour
{
    internal float duration;
    internal Action<float> apply;
    float elapsed;
    Action onComplete;

    public LTDescr setOnComplete(Action callback)
    {
        onComplete = callback;
        return this;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1f;
        apply(t);
        if (t < 1f)
            return;
        Destroy(this);
        if (onComplete != null)
            onComplete();
    }
}
