// Stand-in for the NGUI widget library: input components, driven by messages (OnClick, OnPress ...) a caller raises.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The UI camera: which camera draws the UI and which object the pointer is over. A test or the example
/// raises a touch with Notify(go, "OnClick", null) or UIEventListener.Get(go).onClick(go).
/// </summary>
public class UICamera : MonoBehaviour
{
    public delegate void OnScreenResize();
    public delegate void OnCustomInput();

    static readonly List<UICamera> s_list = new List<UICamera>();

    /// <summary>The camera of the latest event; the first UI camera enabled until then.</summary>
    public static Camera currentCamera;
    public static GameObject hoveredObject;

    public bool allowMultiTouch = true;

    /// <summary>The Camera of the first enabled UI camera.</summary>
    public static Camera mainCamera
    {
        get
        {
            foreach (UICamera c in s_list)
            {
                if (c != null && c.enabled)
                {
                    return c.GetComponent<Camera>();
                }
            }
            return null;
        }
    }

    void OnEnable()
    {
        s_list.Add(this);
        if (currentCamera == null)
        {
            currentCamera = GetComponent<Camera>();
        }
    }

    void OnDisable()
    {
        s_list.Remove(this);
    }

    /// <summary>Raises an event on go as the input would: calls its funcName(obj) messages.</summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go != null && go.activeInHierarchy)
        {
            go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
        }
    }
}

/// <summary>Turns the object's input messages into delegate calls.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void FloatDelegate(GameObject go, float delta);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public delegate void ObjectDelegate(GameObject go, GameObject obj);
    public delegate void KeyCodeDelegate(GameObject go, KeyCode key);

    public VoidDelegate onClick;
    public VoidDelegate onDoubleClick;
    public BoolDelegate onHover;
    public BoolDelegate onPress;
    public BoolDelegate onSelect;
    public FloatDelegate onScroll;
    public VectorDelegate onDrag;
    public ObjectDelegate onDrop;
    public KeyCodeDelegate onKey;

    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnDoubleClick() { if (onDoubleClick != null) onDoubleClick(gameObject); }
    void OnHover(bool isOver) { if (onHover != null) onHover(gameObject, isOver); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    void OnSelect(bool selected) { if (onSelect != null) onSelect(gameObject, selected); }
    void OnScroll(float delta) { if (onScroll != null) onScroll(gameObject, delta); }
    void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }
    void OnDrop(GameObject go) { if (onDrop != null) onDrop(gameObject, go); }
    void OnKey(KeyCode key) { if (onKey != null) onKey(gameObject, key); }

    /// <summary>The listener of go, added when it has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }
}

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIButtonColor : UIWidgetContainer
{
}

/// <summary>A button: a click runs onClick while it is enabled.</summary>
public class UIButton : UIButtonColor
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    /// <summary>Whether it takes clicks: the component and its collider are enabled.</summary>
    public bool isEnabled
    {
        get
        {
            Collider col = GetComponent<Collider>();
            return enabled && (col == null || col.enabled);
        }
        set
        {
            Collider col = GetComponent<Collider>();
            if (col != null)
            {
                col.enabled = value;
            }
            else
            {
                enabled = value;
            }
        }
    }

    void OnClick()
    {
        if (isEnabled)
        {
            current = this;
            EventDelegate.Execute(onClick);
            current = null;
        }
    }
}

/// <summary>Scales the target by pressed while pressed and by hover while hovered.</summary>
public class UIButtonScale : MonoBehaviour
{
    public Transform tweenTarget;
    public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
    public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
    public float duration = 0.2f;

    Vector3 m_scale;
    bool m_started;

    void OnPress(bool isPressed)
    {
        ScaleTo(isPressed ? pressed : Vector3.one);
    }

    void OnHover(bool isOver)
    {
        ScaleTo(isOver ? hover : Vector3.one);
    }

    void ScaleTo(Vector3 factor)
    {
        if (!enabled)
        {
            return;
        }
        if (!m_started)
        {
            m_started = true;
            if (tweenTarget == null)
            {
                tweenTarget = transform;
            }
            m_scale = tweenTarget.localScale;
        }
        TweenScale.Begin(tweenTarget.gameObject, duration, new Vector3(m_scale.x * factor.x, m_scale.y * factor.y, m_scale.z * factor.z));
    }
}

/// <summary>
/// Drag and drop by a clone: a drag on the pressed item makes a copy under the same parent, moves it
/// with the drag and drops it (destroying it) at the end. The protected virtuals are the hooks.
/// </summary>
public class UIDragDropItem : MonoBehaviour
{
    /// <summary>When false a drag does not start while another one is running.</summary>
    public static bool multiTouch;
    static int s_dragging;

    public bool enableDrag = true;

    bool m_pressed;
    UIDragDropItem m_clone;
    GameObject m_hover;

    protected virtual void OnPress(bool isPressed)
    {
        m_pressed = isPressed;
    }

    protected virtual void OnDragStart()
    {
        if (!enableDrag || !m_pressed || m_clone != null || (!multiTouch && s_dragging > 0))
        {
            return;
        }
        GameObject clone = NGUITools.AddChild(transform.parent.gameObject, gameObject);
        clone.transform.localPosition = transform.localPosition;
        clone.transform.localScale = transform.localScale;
        InitCloneItem(clone);
        m_clone = clone.GetComponent<UIDragDropItem>();
        ++s_dragging;
        m_clone.OnDragDropStart();
    }

    protected void OnDrag(Vector2 delta)
    {
        if (m_clone != null)
        {
            m_clone.OnDragDropMove(new Vector3(delta.x, delta.y, 0f));
        }
    }

    protected void OnDragEnd()
    {
        if (m_clone != null)
        {
            UIDragDropItem clone = m_clone;
            m_clone = null;
            --s_dragging;
            clone.OnDragDropRelease(UICamera.hoveredObject);
        }
    }

    protected virtual void OnDragDropStart()
    {
        OnCloneStarDrag();
    }

    protected virtual void OnDragDropMove(Vector3 delta)
    {
        transform.localPosition += delta;
        if (UICamera.hoveredObject != m_hover)
        {
            m_hover = UICamera.hoveredObject;
            OnDragDropHoverChange(m_hover);
        }
    }

    protected virtual void OnDragDropRelease(GameObject surface)
    {
        OnCloneEndDrag();
        NGUITools.Destroy(gameObject);
    }

    protected virtual void OnDragDropHoverChange(GameObject go) { }
    protected virtual void OnCloneStarDrag() { }
    protected virtual void OnCloneEndDrag() { }
    protected virtual void InitCloneItem(GameObject clone) { }
}

/// <summary>A text input: value (shown by label), onChange, onSubmit, and the native edit box's IME state.</summary>
public class UIInput : MonoBehaviour
{
    public delegate char OnValidate(string text, int charIndex, char addedChar);
    public delegate void OnCommit(string text);

    public static UIInput current;
    /// <summary>The input the native edit box types into, imeText its text, isIuputing while it is open.</summary>
    public static UIInput curIMEInput;
    public static string imeText = "";
    public static bool isIuputing;

    public UILabel label;
    public int characterLimit;
    public int selectionStart;
    public int selectionEnd;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public List<EventDelegate> onSubmit = new List<EventDelegate>();

    string m_value = "";

    /// <summary>The text, cut to characterLimit when that is above 0; a change runs onChange.</summary>
    public string value
    {
        get { return m_value; }
        set
        {
            string v = value ?? "";
            if (characterLimit > 0 && v.Length > characterLimit)
            {
                v = v.Substring(0, characterLimit);
            }
            if (v != m_value)
            {
                m_value = v;
                if (label != null)
                {
                    label.text = v;
                }
                Raise(onChange);
            }
        }
    }

    void Raise(List<EventDelegate> list)
    {
        current = this;
        EventDelegate.Execute(list);
        current = null;
    }

    /// <summary>Selecting the input opens the native edit box on its text.</summary>
    void OnSelect(bool isSelected)
    {
        if (isSelected)
        {
            curIMEInput = this;
            imeText = m_value;
            isIuputing = true;
        }
        else if (curIMEInput == this)
        {
            isIuputing = false;
        }
    }

    /// <summary>The edit box's text becomes the value and onSubmit runs.</summary>
    public void CommitInput()
    {
        value = imeText;
        Raise(onSubmit);
    }

    /// <summary>A tap at screen (x, y) in the edit box puts the caret after the characters left of it.</summary>
    public void OnImeClick(int x, int y)
    {
        Camera cam = UICamera.currentCamera;
        if (label == null || cam == null)
        {
            return;
        }
        Transform t = label.transform;
        float px = (cam.ScreenToWorldPoint(new Vector3(x, y, 0f)).x - t.position.x) / t.lossyScale.x - label.drawingDimensions.x;
        label.UpdateNGUIText();
        int i = 0;
        while (i < m_value.Length && NGUIText.CalculatePrintedSize(m_value.Substring(0, i + 1)).x <= px)
        {
            ++i;
        }
        selectionStart = selectionEnd = i;
    }
}
