/*
 * Toggles a checkbox on click and shows its state by swapping "_1" and "_2" in the skin sprite
 * name and by showing or hiding a child tick sprite. Selected changes the state and notifies
 * handler only on a real change, while SetState applies the same visuals without notifying. Awake
 * locates and hides the tick, so the tick is only shown by calls made after Awake. isEnabled only
 * gates clicks.
 */
using UnityEngine;

public class UICheckBox : MonoBehaviour {
    public UISprite checkBoxSkin;
    public UILabel checkBoxLable;

    private UISprite checkBoxTick;

    //是否跟按钮背景切换选中未选中样式
    public bool IsChangeBg
    {
        get { return isChangeBg; }
        set { isChangeBg = value; }
    }

    public bool PixelPerfect
    {
        get { return _pixelPerfect; }
        set { _pixelPerfect = value; }
    }

    //在检测之前设置 checkbox的状态 选中还是未选中 不会出发检测
    public void SetState(bool value)
    {
        isSelected = value;
        if (value)
        {
            // string.Replace swaps every occurrence, so "box_1" becomes "box_2"; a name without
            // "_1" is left unchanged.
            if (isChangeBg) checkBoxSkin.spriteName = checkBoxSkin.spriteName.Replace("_1", "_2");

            if (checkBoxTick != null) NGUITools.SetActiveSelf(checkBoxTick.gameObject, true);
        }
        else
        {
            if (isChangeBg) checkBoxSkin.spriteName = checkBoxSkin.spriteName.Replace("_2", "_1");
            if (checkBoxTick != null) NGUITools.SetActiveSelf(checkBoxTick.gameObject, false);
        }

        if (_pixelPerfect) checkBoxSkin.MakePixelPerfect();
    }

    private bool isSelected = false;

    private Vector3 pressedSize = new Vector3(0.9f, 0.9f, 0.9f);
    private float scaleDuration = 0.2f;

    //当checkbox的状态发生变化时调用
    public delegate void OnCheckChangeCallBack(UICheckBox checkBox);
    /// <summary>
    /// Invoked from the Selected setter after the visuals update, so the callback reads the new
    /// Selected value.
    /// </summary>
    public OnCheckChangeCallBack handler = null;
    public object data = null;

    private bool _pixelPerfect = true;
    private bool _enable = true;

    private bool isChangeBg = true;

    public bool Selected
    {
        get
        {
            return isSelected;
        }
        set
        {
            // Assigning the value already held does nothing, so handler fires at most once per
            // real state change.
            if (value != isSelected)
            {
                isSelected = value;
                if (value)
                {
                    if (isChangeBg) checkBoxSkin.spriteName = checkBoxSkin.spriteName.Replace("_1", "_2");
                    if (checkBoxTick != null) NGUITools.SetActiveSelf(checkBoxTick.gameObject, true);
                }
                else
                {
                    if (isChangeBg) checkBoxSkin.spriteName = checkBoxSkin.spriteName.Replace("_2", "_1");
                    if (checkBoxTick != null) NGUITools.SetActiveSelf(checkBoxTick.gameObject, false);
                }
                if (_pixelPerfect) checkBoxSkin.MakePixelPerfect();

                if (handler != null)
                    handler(this);
            }
        }//END SET
    }//END METHODS


    void Awake()
    {
        UIButtonScale buttonScale = GetComponent<UIButtonScale>();

        // FindChild searches only direct children of the skin; if there is no match, checkBoxTick
        // stays null and only the sprite swap shows the state.
        Transform checkBoxTr = checkBoxSkin.transform.FindChild("CheckBoxTick");

        if (checkBoxTr != null)
            checkBoxTick = checkBoxTr.GetComponent<UISprite>();
        if (checkBoxTick != null)
            NGUITools.SetActiveSelf(checkBoxTick.gameObject, false);

        if (buttonScale != null)
        {
            // A hover scale of one means no growth on hover; a press shrinks the checkbox to 90%
            // over 0.2 seconds.
            buttonScale.hover = Vector3.one;
            buttonScale.pressed = pressedSize;
            buttonScale.duration = scaleDuration;
        }
    }//END METHODS

    public bool isEnabled
    {
        get
        {
            return _enable;
        }
        set
        {
            if (_enable != value)
            {
                _enable = value;
            }

        }
    }

    void OnClick()
    {
        // Toggling goes through Selected, so user clicks notify handler while SetState calls do
        // not.
        if (_enable) Selected = !isSelected;
    }

}//END CLASS
