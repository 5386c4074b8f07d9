// Replaces NGUI's tweens (UITweener, TweenPosition, TweenScale, TweenAlpha, TweenColor, TweenRotation) and TypewriterEffect: values change frame by frame, nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves a value from <c>from</c> to <c>to</c> in <c>duration</c> seconds of real time, after
/// <c>delay</c>, while enabled: forward, or back after PlayReverse. On reaching the end it
/// disables itself and runs onFinished. The curve maps time to progress (none: straight).
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public AnimationCurve animationCurve;
    public float delay;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    bool mStarted;
    float mStartTime;
    float mFactor;
    float mDirection = 1f;

    void Update()
    {
        if (!mStarted)
        {
            mStarted = true;
            mStartTime = Time.unscaledTime + delay;
        }
        if (Time.unscaledTime < mStartTime) return;
        mFactor += (duration > 0f ? RealTime.deltaTime / duration : 1f) * mDirection;
        bool done = mDirection > 0f ? mFactor >= 1f : mFactor <= 0f;
        mFactor = Mathf.Clamp01(mFactor);
        Sample(mFactor);
        if (!done) return;
        enabled = false;
        EventDelegate.Execute(onFinished);
    }

    void Sample(float factor)
    {
        OnUpdate(animationCurve != null ? animationCurve.Evaluate(factor) : factor);
    }

    /// <summary>Sets the value at this progress (0 = from, 1 = to).</summary>
    protected abstract void OnUpdate(float factor);

    public void Play(bool forward = true)
    {
        mDirection = forward ? 1f : -1f;
        enabled = true;
    }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    /// <summary>Back to the start of the present direction, waiting for the delay again.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection < 0f ? 1f : 0f;
        Sample(mFactor);
    }

    public void SetOnFinished(EventDelegate.Callback del)
    {
        onFinished.Clear();
        EventDelegate.Add(onFinished, del);
    }

    public void AddOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Add(onFinished, del);
    }

    /// <summary>The object's T tween (added if missing), started forward from its beginning.</summary>
    internal static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.mFactor = 0f;
        comp.mDirection = 1f;
        comp.duration = duration;
        comp.animationCurve = null;
        comp.enabled = true;
        return comp;
    }

    // a zero duration jumps to the end at once
    internal void EndIfInstant()
    {
        if (duration > 0f) return;
        Sample(1f);
        enabled = false;
    }
}

/// <summary>Tweens the local position.</summary>
public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor)
    {
        transform.localPosition = from * (1f - factor) + to * factor;
    }

    public void SetStartToCurrentValue()
    {
        from = transform.localPosition;
    }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.from = go.transform.localPosition;
        comp.to = pos;
        comp.EndIfInstant();
        return comp;
    }
}

/// <summary>Tweens the local scale.</summary>
public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor)
    {
        transform.localScale = from * (1f - factor) + to * factor;
    }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = Begin<TweenScale>(go, duration);
        comp.from = go.transform.localScale;
        comp.to = scale;
        comp.EndIfInstant();
        return comp;
    }
}

/// <summary>Tweens the local rotation, as Euler angles.</summary>
public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor)
    {
        transform.localRotation = Quaternion.Euler(from * (1f - factor) + to * factor);
    }
}

/// <summary>Tweens the alpha of the object's widget, or else of its panel.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    internal float value
    {
        get
        {
            UIWidget w = NGUITools.FindOwn<UIWidget>(transform, false);
            if (w != null) return w.alpha;
            UIPanel p = NGUITools.FindOwn<UIPanel>(transform, false);
            return p != null ? p.alpha : 1f;
        }
        set
        {
            UIWidget w = NGUITools.FindOwn<UIWidget>(transform, false);
            if (w != null) { w.alpha = value; return; }
            UIPanel p = NGUITools.FindOwn<UIPanel>(transform, false);
            if (p != null) p.alpha = value;
        }
    }

    protected override void OnUpdate(float factor)
    {
        value = Mathf.Lerp(from, to, factor);
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;
        comp.EndIfInstant();
        return comp;
    }
}

/// <summary>Tweens the colour of the object's widget.</summary>
public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    protected override void OnUpdate(float factor)
    {
        UIWidget w = NGUITools.FindOwn<UIWidget>(transform, false);
        if (w != null) w.color = Color.Lerp(from, to, factor);
    }

    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor comp = Begin<TweenColor>(go, duration);
        UIWidget w = NGUITools.FindOwn<UIWidget>(go.transform, false);
        comp.from = w != null ? w.color : Color.white;
        comp.to = color;
        comp.EndIfInstant();
        return comp;
    }
}

/// <summary>
/// Types out the text of its object's label, <c>charsPerSecond</c> characters a second (a colour
/// tag such as "[ff0000]" or "[-]" at once), from when it is enabled; then runs onFinished.
/// </summary>
public class TypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 20;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    string mFullText;
    int mCurrentOffset;
    float mNextChar;

    void OnEnable()
    {
        mFullText = null;
    }

    void Update()
    {
        UILabel label = GetComponent<UILabel>();
        if (label == null) return;
        if (mFullText == null)
        {
            mFullText = label.text;
            mCurrentOffset = 0;
            mNextChar = Time.unscaledTime;
        }
        while (mCurrentOffset < mFullText.Length && mNextChar <= Time.unscaledTime)
        {
            int close = mFullText[mCurrentOffset] == '[' ? mFullText.IndexOf(']', mCurrentOffset) : -1;
            mCurrentOffset = close > 0 && close - mCurrentOffset <= 9 ? close + 1 : mCurrentOffset + 1;
            mNextChar += 1f / Mathf.Max(1, charsPerSecond);
        }
        label.text = mFullText.Substring(0, mCurrentOffset);
        if (mCurrentOffset < mFullText.Length) return;
        enabled = false;
        EventDelegate.Execute(onFinished);
    }
}
