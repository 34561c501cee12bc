/*
 * Resizes a panel background and repositions its decorations from width and height values. Start
 * finds the child objects by hierarchy path and seeds the size from the background sprite. The
 * property setters only store values and raise dirty flags, and Update applies them on a later
 * frame, also in the editor.
 */
using UnityEngine;

/// <summary>
/// 底板面板，支持调整大小
/// </summary>
[ExecuteInEditMode()]
public class Panel : MonoBehaviour
{
    protected int m_width = 0;
    protected int m_height = 0;
    protected bool m_showInnerBG = false;

    /* ----- 脏标记 -----*/
    protected bool m_invlidate_size = false;
    protected bool m_invlidate_bg = false;

    protected UISprite m_panelBG;
    protected GameObject m_panelTopBG;      // 顶部图标
    protected GameObject m_panelBottomBG;   // 下面图标
    protected UISprite m_panelInnerBG;
    protected GameObject m_panelClose;

    // Use this for initialization
    void Start()
    {
        // Requires a child s_panelBackground with a UISprite; otherwise GetComponent is called on
        // null and Start throws. The other children are optional and stay null when absent.
        m_panelBG = GameObject.Find(name + "/s_panelBackground").GetComponent<UISprite>();
        var innerBG = GameObject.Find(name + "/s_panelBackground/s_inner_backdround");
        if (innerBG != null)
        {
            m_panelInnerBG = innerBG.GetComponent<UISprite>();
        }
        m_panelTopBG = GameObject.Find(name + "/s_panelBackground/s_background_top");
        m_panelBottomBG = GameObject.Find(name + "/s_panelBackground/s_background_bottom");
        m_panelClose = GameObject.Find(name + "/s_close_btn");

        m_width = m_panelBG.width;
        m_height = m_panelBG.height;
    }

    /// <summary>
    /// Example layout for width 600 and height 400: inner background 510x310, top at y 122, bottom
    /// at y -167, close button at (266, 166). Halving uses integer division, so an odd height of
    /// 401 gives 200.
    /// </summary>
    void Update()
    {
        if (m_invlidate_size)
        {
            // Cleared before applying, so each size change is laid out once.
            m_invlidate_size = false;

            if (m_panelBG != null)
            {
                m_panelBG.width = (int)m_width;
                m_panelBG.height = (int)m_height;
            }

            if (m_panelInnerBG != null)
            {
                m_panelInnerBG.width = (int)m_width - 90;
                m_panelInnerBG.height = (int)m_height - 90;
            }

            if (m_panelTopBG != null)
            {
                m_panelTopBG.transform.localPosition = new Vector3(0, m_height / 2 - 78, 0);
            }

            if (m_panelBottomBG != null)
            {
                m_panelBottomBG.transform.localPosition = new Vector3(0, -m_height / 2 + 33, 0);
            }

            if (m_panelClose != null)
            {
                m_panelClose.transform.localPosition = new Vector3(m_width / 2 - 34, m_height / 2 - 34, 0);
            }
        }

        // Applies showInnerBG by toggling the inner background's active state.
        if (m_invlidate_bg)
        {
            if (m_panelInnerBG != null)
            {
                NGUITools.SetActive(m_panelInnerBG.gameObject, m_showInnerBG);
            }
        }
    }

    /* ---- properities -----*/
    public float width
    {
        get { return m_width; }
        set
        {
            if (value != m_width)
            {
                // Truncates to int, so 300.7 is stored as 300; the change test compares the
                // untruncated value.
                m_width = (int)value;
                m_invlidate_size = true;
            }
        }
    }

    public float height
    {
        get { return m_height; }
        set
        {
            if (value != m_height)
            {
                m_height = (int)value;
                m_invlidate_size = true;
            }
        }
    }

    public bool showInnerBG
    {
        get { return m_showInnerBG; }
        set
        {
            // Only a real change marks the background dirty.
            if (value != m_showInnerBG)
            {
                m_showInnerBG = value;
                m_invlidate_bg = true;
            }
        }
    }
}
