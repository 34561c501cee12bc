/*
 * Wraps an NGUI clickable widget. OnPress fires handler on release, or on press when pressDown is
 * set, and while the button is held swaps the background sprite name between its _1 and _2 forms
 * once ResetBackground has enabled that. If a repeat or long-press callback is set, a press
 * registers the button with TickManager, and OnTick counts the held time to fire those callbacks.
 * isEnabled switches the collider, the NGUI button and color components, the tint and this
 * component, and repeats that update later through DelayUpdate.
 */
using System;
using UnityEngine;
using Engine;

public class MyButton : MonoBehaviour, ITick
{
    /// <summary>
    /// Members start at 1, so the value 0 matches no member; p_MyButtonType is initialized to OK.
    /// </summary>
    public enum ButtonType
    {
        OK = 1,
        Cancel,
        OKAndCancel,
        Close
    }

    public delegate void ButtonHandler(MyButton clickBtn);
    /// <summary>
    /// Click callback. It is only called while isEnabled is true.
    /// </summary>
    public ButtonHandler handler = null;
    public UISprite backgroundSprite;
    public ButtonType p_MyButtonType = ButtonType.OK;

    //禁用的颜色
    public Color disableColor = new Color(0.8f, 0.8f, 0.8f, 1.0f);
    //是否触发UIButtonColor的按下变色，如果不是，触发灰白缩放，可实现置灰是高亮按钮
    private bool _isDisableColor = true;

    /// <summary>
    /// Seconds the button must be held before repeats start. m_pressDelay is the interval between
    /// repeats, and m_longPressDelay is the hold time needed for the long press.
    /// </summary>
    private float m_pressTime = 1f;
    private float m_pressDelay = 0.3f;
    private float m_longPressDelay = 0.5f;
    /// <summary>
    /// True from a press until release. OnDrag also clears it, so a press that turns into a drag
    /// stops the tick counting and fires no click on release.
    /// </summary>
    private bool isPressed = false;
    //是否是第一次按下的倒计时
    private bool m_pressTick = false;
    /// <summary>
    /// Becomes true once the initial hold of m_pressTime has passed and the repeat phase has begun.
    /// </summary>
    private bool isOnPress = false;
    private float m_totalTime = 0f;
    private float m_longPressTime = 0f;

    private Action<MyButton> m_pressTickCallBack = null;
    private Action<MyButton> m_longPressCallBack = null;
    private Action<MyButton> m_pressDownCallBack = null;

    private UILabel label;
    private UIButtonScale buttonScale;
    //置灰用的
    private UIButtonColor buttonColor;
    //禁止用的
    private UIButton uiButton;
    private UIButtonColor colorBTN;
    private Collider mCollider;

    private Vector3 pressedSize = new Vector3(0.95f, 0.95f, 0.95f);
    private float scaleDuration = 0.2f;
    public UILabel Label { get { return label; } set { label = value; } }

    /// <summary>
    /// When true, OnPress fires handler as soon as the button is pressed, and the release only
    /// restores the sprite.
    /// </summary>
    private bool _clickDown = false;
    public bool pressDown { get { return _clickDown; } set { _clickDown = value; } }

    private object _data;
    public object data { get { return _data; } set { _data = value; } }

    /// <summary>
    /// Makes sure the long-press callback fires only once per press.
    /// </summary>
    private bool _isLongPressCall = false;
    private bool _isLongPressExcptClick = false;


    public UIButtonScale BS { get { return buttonScale; } }


    void Awake()
    {

        label = GetComponentInChildren<UILabel>();
        buttonScale = GetComponent<UIButtonScale>();
        if (buttonScale != null)
        {
            buttonScale.hover = Vector3.one;
            buttonScale.pressed = pressedSize;
            buttonScale.duration = scaleDuration;
        }
        // A disableColor still equal to the initializer's gray is replaced with cyan, so only a
        // color changed in the Inspector survives.
        if (disableColor == new Color(0.8f, 0.8f, 0.8f, 1.0f))
        {
            disableColor = Color.cyan;
        }
        uiButton = GetComponent<UIButton>();
        colorBTN = GetComponent<UIButtonColor>();
        mCollider = GetComponent<Collider>();
        // The collider's enabled state becomes the initial isEnabled, and the collider is made a
        // trigger.
        if (mCollider != null)
        {
            _isEnable = mCollider.enabled;
            GetComponent<Collider>().isTrigger = true;
        }
    }

    void OnDisable()
    {
        // Removes the button from TickManager under the same m_pressTick condition that OnPress
        // used to add it.
        if (m_pressTick)
            Singleton<TickManager>.Instance.RemoveTick(this);
    }

    public string text
    {
        get
        {
            // Without a child label, the getter returns an empty string and the setter does
            // nothing.
            if (label != null)
            {
                return label.text;
            }
            return string.Empty;
        }
        set
        {
            if (label != null)
            {
                label.text = value;
            }
        }
    }

    public float pressTime
    {
        get { return m_pressTime; }
        set { m_pressTime = value; }
    }
    public float pressDelay
    {
        get { return m_pressDelay; }
        set { m_pressDelay = value; }
    }
    /// <summary>
    /// Setting either the repeat or the long-press callback turns on tick registration; it turns
    /// off only when both are null.
    /// </summary>
    public Action<MyButton> pressCallBack
    {
        get { return m_pressTickCallBack; }
        set
        {
            m_pressTickCallBack = value;
            if (value == null && m_longPressCallBack == null)
                m_pressTick = false;
            else
                m_pressTick = true;
        }
    }

    public Action<MyButton> longPressCallBack
    {
        get { return m_longPressCallBack; }
        set
        {
            m_longPressCallBack = value;
            if (value == null && m_pressTickCallBack == null)
                m_pressTick = false;
            else
                m_pressTick = true;
        }
    }

    public Action<MyButton> pressDownCallBack
    {
        get { return m_pressDownCallBack; }
        set
        {
            m_pressDownCallBack = value;
        }
    }

    private bool _isEnable = true;
    public bool isEnabled
    {
        get { return _isEnable; }
        set
        {
            // Only a real change does anything. UpdateButton runs immediately and again through
            // DelayUpdate.
            if (_isEnable != value)
            {
                _isEnable = value;
                UpdateButton();
                Singleton<DelayUpdate>.Instance.CallLater((args) => { UpdateButton(); }, new object[0]);
            }
        }
    }

    /// <summary>
    /// With isDisableColor false, UIButtonColor stays off and the background keeps disableColor
    /// even when enabled, giving a grayed look on a working button. Setting this.enabled to false
    /// triggers OnDisable, which removes any tick registration.
    /// </summary>
    private void UpdateButton()
    {
        if (colorBTN != null)
        {
            if (isDisableColor)
            {
                colorBTN.enabled = _isEnable;
            }
            else
                colorBTN.enabled = false;
        }

        if (uiButton)
            uiButton.isEnabled = _isEnable;

        // The collider is looked up again if Awake found none. It is then used without a null
        // check, so the button needs a Collider.
        if (mCollider == null)
            mCollider = GetComponent<Collider>();

        mCollider.enabled = _isEnable;

        this.enabled = _isEnable;
        if (backgroundSprite != null)
        {

            if (_isEnable)
            {
                backgroundSprite.color = Color.white;
                if (isDisableColor)
                {
                    backgroundSprite.color = Color.white;
                }
                else
                {
                    backgroundSprite.color = disableColor;
                }
            }
            else
            {
                backgroundSprite.color = disableColor;
            }

        }
    }


    public bool isDisableColor
    {
        // Without a backgroundSprite, this reads true and ignores writes.
        get { return backgroundSprite != null ? _isDisableColor : true; }
        set
        {
            if (backgroundSprite != null)
            {
                _isDisableColor = value;
                if (value)
                {
                    backgroundSprite.color = Color.white;
                }
                else
                {
                    backgroundSprite.color = disableColor;
                }
                UpdateButton();
            }
        }
    }

    public void Size(int width, int height)
    {
        if (backgroundSprite != null)
        {
            backgroundSprite.width = width;
            backgroundSprite.height = height;
        }
    }

    public void SetLongPressTime(float time, bool isLongPressExceptClick = false)
    {
        m_longPressDelay = time;
        //点击按钮长按事件是否不会触发点击事件
        _isLongPressExcptClick = isLongPressExceptClick;
    }

    void OnDrag(Vector2 delta)
    {
        isPressed = false;
    }
    private bool _needChangeBg;
    /// <summary>
    /// Sprite swapping in OnPress only happens after this has been called with true. Each call also
    /// puts the sprite back to its _1 form.
    /// </summary>
    public void ResetBackground(bool needChangeBg = true)
    {
        _needChangeBg = needChangeBg;
        if (backgroundSprite != null && _needChangeBg)
        {
            backgroundSprite.spriteName = backgroundSprite.spriteName.Replace("_2", "_1");
        }
    }
    /// <summary>
    /// Two modes. With pressDown set, handler fires at press time. Otherwise the press arms
    /// isPressed and the ticks, and the release fires handler only if neither a drag nor an
    /// exclusive long press cleared isPressed. pressDownCallBack fires on press in both modes.
    /// </summary>
    void OnPress(bool pressed)
    {
        if (_clickDown)
        {
            if (pressed)
            {
                if (backgroundSprite != null && _needChangeBg)
                {
                    backgroundSprite.spriteName = backgroundSprite.spriteName.Replace("_1", "_2");
                }

                if (isEnabled && handler != null)
                {
                    handler(this);
                }
                if (m_pressDownCallBack != null)
                {
                    m_pressDownCallBack(this);
                }
            }
            else
            {
                if (backgroundSprite != null && _needChangeBg)
                {
                    backgroundSprite.spriteName = backgroundSprite.spriteName.Replace("_2", "_1");
                }
            }
        }
        else
        {
            if (pressed)
            {
                isPressed = true;

                // m_longPressTime is reset here, so only time held in this press counts
                // toward the long press.
                m_longPressTime = 0f;
                _isLongPressCall = false;
                if (m_pressTick)
                {
                    isOnPress = false;
                    m_totalTime = 0f;
                    Singleton<TickManager>.Instance.AddTick(this);
                }
                if (backgroundSprite != null && _needChangeBg)
                {
                    backgroundSprite.spriteName = backgroundSprite.spriteName.Replace("_1", "_2");
                }

                if (m_pressDownCallBack != null)
                {
                    m_pressDownCallBack(this);
                }
            }
            else
            {
                if (m_pressTick)
                {
                    // Unregisters on release so the hold time stops counting.
                    Singleton<TickManager>.Instance.RemoveTick(this);
                }
                if (isPressed)
                {
                    //这句话的作用就是长按后不会放开的时候也进行处理
                    if (isEnabled && handler != null)
                    {
                        handler(this);
                    }
                }

                if (backgroundSprite != null && _needChangeBg)
                {
                    backgroundSprite.spriteName = backgroundSprite.spriteName.Replace("_2", "_1");
                }

                isPressed = false;
            }
        }
    }

    /// <summary>
    /// With the defaults (pressTime 1, pressDelay 0.3, long delay 0.5), the repeat phase starts
    /// after 1 s. By then m_longPressTime is already past 0.5, so the long press fires on the next
    /// tick, and repeats follow about every 0.3 s. The long-press check sits inside the repeat
    /// phase, so it never fires before pressTime has elapsed.
    /// </summary>
    public void OnTick(float dt)
    {
        if (isPressed)
        {
            m_totalTime += dt;
            m_longPressTime += dt;
            if (isOnPress)
            {
                if (m_totalTime >= m_pressDelay)
                {
                    if (m_pressTickCallBack != null)
                    {
                        m_pressTickCallBack(this);
                    }
                    m_totalTime = 0f;
                }

                if (!_isLongPressCall && m_longPressTime >= m_longPressDelay && m_longPressCallBack != null)
                {
                    m_longPressCallBack(this);
                    _isLongPressCall = true;
                    if (_isLongPressExcptClick)
                    {
                        // Clearing isPressed stops further ticks and suppresses the click on
                        // release.
                        isPressed = false;
                    }
                }
            }
            else
            {
                if (m_totalTime >= m_pressTime)
                {
                    isOnPress = true;
                    m_totalTime = 0f;
                }
            }
        }
    }
}
