/*
 * NGUI panel with a left tip box and a right tip box. ShowGuide fills and shows the box on the
 * requested side and hides the other, and HideGuide hides both.
 */
using UnityEngine;
using Engine;

public class UIGuidePanel : BasePanel {

    GameObject leftTipGo;
    GameObject rightTipGo;

    UILabel l_left_tip;
    UILabel l_right_tip;
	
    protected override void Awake()
    {
        base.Awake();
        // The proxy finds children by name, so the prefab must contain these four names.
        leftTipGo = proxy.GetGameObject("p_left_guide");
        rightTipGo = proxy.GetGameObject("p_right_guide");

        l_left_tip = proxy.Get<UILabel>("l_left_tip");
        l_right_tip = proxy.Get<UILabel>("l_right_tip");
    }

    public void ShowGuide(UIAnchor.Side anchor, string tip)
    {
        // Sides other than Left and Right leave both boxes as they were.
        if (anchor == UIAnchor.Side.Left)
        {
            l_left_tip.text = tip;
            NGUITools.SetActive(leftTipGo, true, false);
            NGUITools.SetActive(rightTipGo, false, false);
        }
        else if (anchor == UIAnchor.Side.Right)
        {
            l_right_tip.text = tip;
            NGUITools.SetActive(rightTipGo, true, false);
            NGUITools.SetActive(leftTipGo, false, false);
        }
    }

    public void HideGuide()
    {
        // Only the right label's text is cleared; the left label keeps its text while hidden.
        l_right_tip.text = string.Empty;
        NGUITools.SetActive(rightTipGo, false, false);
        NGUITools.SetActive(leftTipGo, false, false);
    }
}
