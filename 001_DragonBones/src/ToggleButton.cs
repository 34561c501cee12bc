/*
 * Selectable NGUI button whose sprite name switches between a _1 form (selected or pressed) and a
 * _2 form, with optional label and background recoloring. A press that clickCheckHandler allows
 * and no drag cancels selects the button on release and calls handler, which TabBar uses to manage
 * its group. Awake finds the sprite, label and tips marker, and the selection and size members
 * rely on them.
 */
using UnityEngine;

public class ToggleButton : MonoBehaviour {
    public delegate bool ClickCheckHander();

    public delegate void SelectedHandler(ToggleButton clickBtn);

    /// <summary>
    /// The selection colors apply only while isChangeColorOnSelect is set; disableColor is used
    /// whenever isEnabled turns off.
    /// </summary>
    public Color disableColor = new Color(0.8f, 0.8f, 0.8f, 1.0f);
    public Color selectedColor = new Color(1.0f, 0.9686f, 0.9059f, 1.0f);
    public Color notSelectedColor = new Color(0.7333f, 0.7294f, 0.7059f, 1.0f);
    public Color selectedColor_bg = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    public Color notSelectedColor_bg = new Color(1.0f, 1.0f, 1.0f, 1.0f);

    public Vector3 NotSelectOffSet = new Vector3(0f, 0f, 0f);

    /// <summary>
    /// Pressed scale written into UIButtonScale unless its pressed x is exactly 1.
    /// </summary>
    private Vector3 pressedSize = new Vector3(0.95f, 0.95f, 0.95f);

    public ClickCheckHander clickCheckHandler;

    public SelectedHandler handler;

    Vector3 labelSelectedPos;
    Vector3 labelNotSelectedPos;
    UIButtonScale buttonScale;

    /// <summary>
    /// Decides whether a release marks the button selected; the handler is called either way.
    /// </summary>
    bool _toggle = true;

    UISprite sprite;
    UILabel label;
    UISprite tipsPoint;
    public bool isChangeColorOnSelect;

    /// <summary>
    /// True from an accepted press until the release or a drag.
    /// </summary>
    bool isPressed = false;

    public UILabel Label {
        get {
            return label;
        }
    }

    /// <summary>
    /// The first UISprite found is the background whose name is swapped. The label's current
    /// position is taken as the selected position, and adding NotSelectOffSet gives the unselected
    /// one.
    /// </summary>
    public void Awake() {
        UISprite[] sprites = GetComponentsInChildren<UISprite>();
        sprite = sprites[0];

        label = GetComponentInChildren<UILabel>();

        Transform tipsTF = transform.FindChild("s_pushpoint");

        if (tipsTF != null) {
            tipsPoint = tipsTF.GetComponent<UISprite>();
            if (tipsPoint != null) {
                ShowTips(false);
            }
        }

        if (label != null) {
            _gradient = label.applyGradient;
            labelSelectedPos = label.transform.localPosition;
            labelNotSelectedPos = label.transform.localPosition + NotSelectOffSet;
        }

        buttonScale = GetComponent<UIButtonScale>();
        if (buttonScale != null) {
            // Hover scaling is turned off; the pressed scale becomes 0.95 unless it is 1, which
            // keeps pressing without a scale effect.
            buttonScale.hover = Vector3.one;
            if (buttonScale.pressed.x != 1f) {
                buttonScale.pressed = pressedSize;
            }
        }
    }

    public string text {
        get {
            return label.text;
        }
        set {
            label.text = value;
        }
    }

    public UILabel.Overflow overflowMethod {
        set {
            label.overflowMethod = value;
        }
    }

    /// <summary>
    /// True only when this component is enabled and a Collider exists and is enabled.
    /// </summary>
    public bool isEnabled {
        get {
            if (!enabled) {
                return false;
            }
            Collider col = GetComponent<Collider>();
            return col && col.enabled;
        }
        set {
            // Only a real change of enabled recolors the sprite. On enable it takes selectedColor
            // or notSelectedColor when recoloring is on, or white otherwise; on disable it takes
            // disableColor.
            if (enabled != value) {
                Collider col = GetComponent<Collider>();
                if (col != null) {
                    col.enabled = value;
                }
                enabled = value;
                if (sprite != null) {
                    if (value) {
                        if (isChangeColorOnSelect) {
                            if (selected) {
                                sprite.color = selectedColor;
                            } else {
                                sprite.color = notSelectedColor;
                            }
                        } else {
                            sprite.color = Color.white;
                        }
                    } else {
                        sprite.color = disableColor;
                    }
                }
            }
        }
    }

    private bool _selected;
    private bool _gradient;

    public bool selected {
        get {
            return _selected;
        }
        set {
            // Replace acts on every occurrence, so btn_2 becomes btn_1. MakePixelPerfect follows
            // each rename, then the label moves and, with isChangeColorOnSelect, label and
            // background are recolored. Selecting turns the gradient back on when the label had
            // one in Awake.
            _selected = value;
            if (_selected) {
                sprite.spriteName = sprite.spriteName.Replace("_2", "_1");
                sprite.MakePixelPerfect();
                if (label != null) {
                    label.transform.localPosition = labelSelectedPos;
                }
                if (isChangeColorOnSelect) {
                    label.color = selectedColor;
                    sprite.color = selectedColor_bg;
                    if (_gradient) {
                        label.applyGradient = true;
                    }
                }

            } else {
                sprite.spriteName = sprite.spriteName.Replace("_1", "_2");
                sprite.MakePixelPerfect();
                if (label != null) {
                    label.transform.localPosition = labelNotSelectedPos;
                }
                if (isChangeColorOnSelect) {
                    label.color = notSelectedColor;
                    sprite.color = notSelectedColor_bg;
                }
            }
        }
    }

    public void UpdateButtonColor(Color color) {
        if (sprite != null) {
            sprite.color = color;
        }
    }


    public bool toggle {
        get {
            return _toggle;
        }
        set {
            _toggle = true;
        }
    }

    /// <summary>
    /// A drag cancels the pending press, so releasing after scrolling does not select.
    /// </summary>
    void OnDrag(Vector2 delta) {
        isPressed = false;
    }

    /// <summary>
    /// On press the _1 sprite shows at once, and on release an unselected button returns to _2.
    /// Only a press that was accepted and not dragged reaches SetSelectState. A veto from
    /// clickCheckHandler leaves both the sprite and isPressed untouched.
    /// </summary>
    void OnPress(bool pressed) {
        if (pressed) {
            if (clickCheckHandler != null) {
                bool canClick = clickCheckHandler();
                if (!canClick) {
                    return;
                }
            }
            isPressed = true;
            if (sprite != null) {
                sprite.spriteName = sprite.spriteName.Replace("_2", "_1");
            }
        } else {
            if (!_selected) {
                if (sprite != null) {
                    sprite.spriteName = sprite.spriteName.Replace("_1", "_2");
                }
            }

            if (isPressed) {
                SetSelectState();
            }
            isPressed = false;
        }
    }

    /// <summary>
    /// A disabled button ignores the release; otherwise the handler receives this button even when
    /// it was already selected.
    /// </summary>
    private void SetSelectState() {
        if (isEnabled) {
            if (_toggle) {
                selected = true;
            }
            if (handler != null) {
                handler(this);
            }
        }
    }

    public void UpdateButtonSize(int width, int height) {
        // Writes only the dimensions that differ.
        if (sprite.width != width) {
            sprite.width = width;
        }
        if (sprite.height != height) {
            sprite.height = height;
        }
    }

    public void UpdateButtonSkin(string skinName) {
        // Sets the name directly; the _1 or _2 form follows on the next selected assignment.
        sprite.spriteName = skinName;
    }

    public Vector2 GetButtonSize() {
        return new Vector2(sprite.width, sprite.height);
    }



    public void ShowTips(bool value) {
        if (tipsPoint != null) {
            // Shows or hides the tips marker, if Awake found one.
            NGUITools.SetActive(tipsPoint.gameObject, value, false);
        }
    }

    public UISprite backgroundSprite {
        get {
            return sprite;
        }
    }
}
