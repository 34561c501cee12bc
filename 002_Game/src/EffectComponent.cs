using System;
using UnityEngine;

/// <summary>
/// Plays the effect held by this object's children: shows them, after an optional delay, for a
/// given time (endTime by default) or until Stop when isLoop; a timed play that ends hides them
/// and calls OnComplete.
/// </summary>
public class EffectComponent : MonoBehaviour
{
    public enum EffectState
    {
        STOP,
        DELAY,
        PLAYING,
    }

    public Action OnComplete;
    public float endTime = 1f;
    public bool isLoop;
    /// <summary>
    /// While false, play calls are ignored.
    /// </summary>
    public bool isEnabled = true;
    public EffectState playState = EffectState.STOP;

    private float m_delay;
    private float m_time;

    public void Play()
    {
        DelayPlayTime(0f, endTime);
    }

    public void PlayTime(float time)
    {
        DelayPlayTime(0f, time);
    }

    public void DelayPlay(float delay)
    {
        DelayPlayTime(delay, endTime);
    }

    public void DelayPlayTime(float delay, float time)
    {
        if (!isEnabled)
        {
            return;
        }
        m_delay = delay;
        m_time = time;
        SetChildrenActive(false);
        playState = EffectState.DELAY;
        if (delay <= 0f)
        {
            Begin();
        }
    }

    public void Stop()
    {
        playState = EffectState.STOP;
        SetChildrenActive(false);
    }

    private void Begin()
    {
        playState = EffectState.PLAYING;
        SetChildrenActive(true);
    }

    void Update()
    {
        if (playState == EffectState.DELAY)
        {
            m_delay -= Time.deltaTime;
            if (m_delay <= 0f)
            {
                Begin();
            }
        }
        else if (playState == EffectState.PLAYING && !isLoop)
        {
            m_time -= Time.deltaTime;
            if (m_time <= 0f)
            {
                Stop();
                if (OnComplete != null)
                {
                    OnComplete();
                }
            }
        }
    }

    private void SetChildrenActive(bool value)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(value);
        }
    }
}
