// Stand-in for the NGUI widget library: sprite-frame animation and the types scripts only name.
using UnityEngine;

/// <summary>Shows frames one after another, framerate a second, on the UI2DSprite or SpriteRenderer beside it.</summary>
public class UI2DSpriteAnimation : MonoBehaviour
{
    public int framerate = 20;
    public bool loop = true;
    public Sprite[] frames;
    /// <summary>The animation's name, the key of its pool.</summary>
    public string animName;

    int m_index;
    float m_time;
    bool m_playing;

    void Start()
    {
        Play();
    }

    public void Play()
    {
        m_playing = true;
    }

    /// <summary>Back to the first frame, playing.</summary>
    public void Reset()
    {
        m_index = 0;
        m_time = 0f;
        m_playing = true;
        ShowFrame();
    }

    void Update()
    {
        if (!m_playing || frames == null || frames.Length < 2 || framerate <= 0)
        {
            return;
        }
        m_time += Time.deltaTime;
        float step = 1f / framerate;
        while (m_playing && m_time >= step)
        {
            m_time -= step;
            if (m_index + 1 < frames.Length || loop)
            {
                m_index = (m_index + 1) % frames.Length;
                ShowFrame();
            }
            else
            {
                m_playing = false;
            }
        }
    }

    void ShowFrame()
    {
        if (frames == null || frames.Length == 0)
        {
            return;
        }
        UI2DSprite ui = GetComponent<UI2DSprite>();
        SpriteRenderer sr = GetComponent<SpriteRenderer>();
        if (ui != null)
        {
            ui.sprite2D = frames[m_index];
        }
        else if (sr != null)
        {
            sr.sprite = frames[m_index];
        }
    }
}

/// <summary>
/// Only the Side enum is kept; NGUI's UIAnchor also moves its object to that side of a camera or
/// widget, which this stub never does.
/// </summary>
public class UIAnchor : MonoBehaviour
{
    public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }
}

public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragStarted();
    public delegate void OnDragFinished();
}

public class UIProgressBar : UIWidgetContainer
{
    public delegate void OnDragFinished();
}

public class UIPopupList : UIWidgetContainer
{
    public delegate void LegacyEvent(string val);
}

/// <summary>
/// These four classes are empty here, unlike their NGUI namesakes.
/// </summary>
public class UIDragScrollView : MonoBehaviour { }
public class UISlider : UIProgressBar { }
public class UIScrollBar : UISlider { }
public class UISpriteAnimation : MonoBehaviour { }
