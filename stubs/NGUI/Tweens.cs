// Stand-in for the NGUI widget library: EventDelegate and the tweens, which change a value over time in Update.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A callback kept in a list, e.g. a tween's onFinished.</summary>
public class EventDelegate
{
    /// <summary>
    /// Unlike NGUI's EventDelegate, which can also name a target and method, carry parameters and
    /// be one-shot, this one only wraps a callback.
    /// </summary>
    public delegate void Callback();

    readonly Callback m_callback;

    public EventDelegate(Callback call)
    {
        m_callback = call;
    }

    public void Execute()
    {
        if (m_callback != null)
        {
            m_callback();
        }
    }

    /// <summary>Runs every delegate of the list in order; a delegate may change the list while it runs.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        for (int i = 0; list != null && i < list.Count; ++i)
        {
            if (list[i] != null)
            {
                list[i].Execute();
            }
        }
    }

    /// <summary>Adds the callback unless the list holds it already.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        EventDelegate ed = list.Find(d => d != null && d.m_callback == callback);
        if (ed == null)
        {
            ed = new EventDelegate(callback);
            list.Add(ed);
        }
        return ed;
    }

    /// <summary>Makes the callback the only one of the list.</summary>
    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        return Add(list, callback);
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        return list.RemoveAll(d => d != null && d.m_callback == callback) > 0;
    }
}

/// <summary>
/// Moves tweenFactor from 0 to 1 (or back) over duration seconds after delay, samples the eased value
/// into the target each frame and, when a one-shot play ends, disables itself and runs onFinished.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    /// <summary>
    /// NGUI's UITweener also has bounce methods and an animation curve that reshapes the eased
    /// value; neither exists in this stub.
    /// </summary>
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut }
    public enum Style { Once, Loop, PingPong }

    /// <summary>The tweener whose onFinished is running.</summary>
    public static UITweener current;

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public float delay;
    public float duration = 1f;
    public bool ignoreTimeScale = true;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    public GameObject eventReceiver;
    public string callWhenFinished;

    float m_factor;
    float m_direction = 1f;
    float m_delayLeft;
    bool m_started;

    public float tweenFactor
    {
        get { return m_factor; }
        set { m_factor = Mathf.Clamp01(value); }
    }

    public float amountPerDelta
    {
        get { return duration > 0f ? m_direction / duration : m_direction * 1000f; }
    }

    protected void Update()
    {
        // The ignoreTimeScale flag is never read: time here is always the scaled Time.deltaTime,
        // while NGUI's UITweener steps by unscaled real time when that flag is set.
        float delta = Time.deltaTime;
        if (!m_started)
        {
            m_started = true;
            m_delayLeft = delay;
        }
        if (m_delayLeft > 0f)
        {
            m_delayLeft -= delta;
            return;
        }
        m_factor += amountPerDelta * delta;
        if (style == Style.Loop && (m_factor > 1f || m_factor < 0f))
        {
            m_factor -= Mathf.Floor(m_factor);
        }
        else if (style == Style.PingPong && (m_factor > 1f || m_factor < 0f))
        {
            m_factor = m_factor > 1f ? 2f - m_factor : -m_factor;
            m_direction = -m_direction;
        }
        if (style == Style.Once && (m_factor > 1f || m_factor < 0f))
        {
            m_factor = Mathf.Clamp01(m_factor);
            Sample(m_factor, true);
            enabled = false;
            UITweener before = current;
            current = this;
            EventDelegate.Execute(onFinished);
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
            {
                eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
            }
            current = before;
        }
        else
        {
            Sample(m_factor, false);
        }
    }

    /// <summary>Applies the eased value of the given factor to the target.</summary>
    public void Sample(float factor, bool isFinished)
    {
        float val = Mathf.Clamp01(factor);
        if (method == Method.EaseIn)
        {
            val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
        }
        else if (method == Method.EaseOut)
        {
            val = Mathf.Sin(0.5f * Mathf.PI * val);
        }
        else if (method == Method.EaseInOut)
        {
            // NGUI's own EaseInOut is val - sin(2π·val)/2π, a sharper curve; this stub uses a
            // cosine half-wave, which agrees with it only at 0, 0.5 and 1.
            val = 0.5f - 0.5f * Mathf.Cos(Mathf.PI * val);
        }
        OnUpdate(val, isFinished);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    /// <summary>
    /// Only the direction and enabled change here; NGUI's Play also restarts the delay of a
    /// disabled tween and samples it at once, while this stub waits for the next Update and keeps
    /// any delay already spent.
    /// </summary>
    public void Play(bool forward)
    {
        m_direction = forward ? 1f : -1f;
        enabled = true;
    }

    /// <summary>Puts the tween back at the start of its current direction (delay included).</summary>
    public void ResetToBeginning()
    {
        m_started = false;
        m_factor = m_direction < 0f ? 1f : 0f;
        Sample(m_factor, false);
    }

    public void SetOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Set(onFinished, del);
    }

    /// <summary>Finds or adds the tween on go and starts a fresh one-shot forward play with no finish handlers.</summary>
    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        comp.m_started = false;
        comp.m_factor = 0f;
        comp.m_direction = 1f;
        comp.duration = duration;
        comp.style = Style.Once;
        comp.eventReceiver = null;
        comp.callWhenFinished = null;
        comp.onFinished.Clear();
        comp.enabled = true;
        return comp;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Vector3 value
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Vector3.Lerp(from, to, factor);
    }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.from = comp.value;
        comp.to = pos;
        return comp;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public Vector3 value
    {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Vector3.Lerp(from, to, factor);
    }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = Begin<TweenScale>(go, duration);
        comp.from = comp.value;
        comp.to = scale;
        return comp;
    }
}

/// <summary>Tweens the alpha of the widget or panel on the same object.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    public float value
    {
        get
        {
            UIRect rect = GetComponent<UIRect>();
            return rect != null ? rect.alpha : 1f;
        }
        set
        {
            UIRect rect = GetComponent<UIRect>();
            if (rect != null)
            {
                rect.alpha = value;
            }
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Mathf.Lerp(from, to, factor);
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;
        return comp;
    }
}

/// <summary>Tweens the colour of the widget on the same object.</summary>
public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    public Color value
    {
        get
        {
            UIWidget w = GetComponent<UIWidget>();
            return w != null ? w.color : Color.white;
        }
        set
        {
            UIWidget w = GetComponent<UIWidget>();
            if (w != null)
            {
                w.color = value;
            }
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Color.Lerp(from, to, factor);
    }

    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor comp = Begin<TweenColor>(go, duration);
        comp.from = comp.value;
        comp.to = color;
        return comp;
    }
}

/// <summary>Tweens the fill amount of the sprite on the same object.</summary>
public class TweenFillAmount : UITweener
{
    public float from = 1f;
    public float to = 1f;

    public float value
    {
        get
        {
            UIBasicSprite s = GetComponent<UIBasicSprite>();
            return s != null ? s.fillAmount : 1f;
        }
        set
        {
            UIBasicSprite s = GetComponent<UIBasicSprite>();
            if (s != null)
            {
                s.fillAmount = value;
            }
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Mathf.Lerp(from, to, factor);
    }

    public static TweenFillAmount Begin(GameObject go, float duration, float fill)
    {
        TweenFillAmount comp = Begin<TweenFillAmount>(go, duration);
        comp.from = comp.value;
        comp.to = fill;
        return comp;
    }
}

/// <summary>Tweens the volume of the AudioSource on the same object.</summary>
public class TweenVolume : UITweener
{
    public float from = 1f;
    public float to = 1f;

    public float value
    {
        get
        {
            AudioSource source = GetComponent<AudioSource>();
            return source != null ? source.volume : 0f;
        }
        set
        {
            AudioSource source = GetComponent<AudioSource>();
            if (source != null)
            {
                source.volume = value;
            }
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Mathf.Lerp(from, to, factor);
    }

    public static TweenVolume Begin(GameObject go, float duration, float targetVolume)
    {
        TweenVolume comp = Begin<TweenVolume>(go, duration);
        comp.from = comp.value;
        comp.to = targetVolume;
        return comp;
    }
}
