using UnityEngine;

/// <summary>
/// Turns the mouse messages a collider's object receives into click, double click, press and
/// drag callbacks. Positions are screen positions; a drag reports where the press began.
/// </summary>
public class GameObjectEventListener : MonoBehaviour
{
    public delegate void ClickCallback(GameObject go);
    public delegate void DoubleClickCallback(GameObject go);
    public delegate void PressCallback(GameObject go, bool press);
    public delegate void DragCallback(GameObject go, Vector2 startPosition, Vector2 endPosition);

    /// <summary>
    /// A second click within this many seconds also counts as a double click.
    /// </summary>
    public float doubleClickTime = 0.3f;

    public ClickCallback onClick;
    public DoubleClickCallback onDoubleClick;
    public PressCallback onPress;
    public DragCallback onDrag;

    private Vector2 m_pressPosition;
    private float m_lastClickTime = float.MinValue;

    public static GameObjectEventListener Get(GameObject go)
    {
        GameObjectEventListener listener = go.GetComponent<GameObjectEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<GameObjectEventListener>();
        }
        return listener;
    }

    void OnMouseDown()
    {
        m_pressPosition = Input.mousePosition;
        if (onPress != null)
        {
            onPress(gameObject, true);
        }
    }

    void OnMouseDrag()
    {
        if (onDrag != null)
        {
            onDrag(gameObject, m_pressPosition, Input.mousePosition);
        }
    }

    void OnMouseUp()
    {
        if (onPress != null)
        {
            onPress(gameObject, false);
        }
    }

    /// <summary>
    /// Unity sends this when the press is released over the same collider.
    /// </summary>
    void OnMouseUpAsButton()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
        if (Time.time - m_lastClickTime <= doubleClickTime)
        {
            m_lastClickTime = float.MinValue;
            if (onDoubleClick != null)
            {
                onDoubleClick(gameObject);
            }
        }
        else
        {
            m_lastClickTime = Time.time;
        }
    }
}
