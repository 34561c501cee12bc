/*
 * Keeps m_collider sized to the widget, also in edit mode, checking every fourth frame and
 * resizing only when width or height has changed.
 */
using UnityEngine;

/// <summary>
/// 自动调节BoxCollider尺寸
/// </summary>

[ExecuteInEditMode]
public class UIResizeCollider : MonoBehaviour
{
    public UIWidget widget;
    public BoxCollider m_collider;

    private int _width;
    private int _height;

    void Start()
    {
        if (widget != null)
        {
            _width = widget.width;
            _height = widget.height;
        }
    }

    void Update()
    {
        if (Time.frameCount % 4 == 0)
        {
            if (widget.width != _width || widget.height != _height)
            {
                _width = widget.width;
                _height = widget.height;
                if (gameObject.GetComponent<Collider>() != null)
                {
                    m_collider.size = new Vector3(_width, _height, 0);
                    // Integer halving: width 101 and height 40 give a center of (50, -20).
                    m_collider.center = new Vector3(_width / 2, -_height / 2, 0);
                }
            }
        }
    }
}//END CLASS
