/*
 * Tab strip built on UITable that creates one ToggleButton per tabText entry from prefab objects
 * and keeps one button selected. Buttons report clicks through their handler to OnToggleSelect. It
 * deselects the previous button, can swap sizes (newSize for the selected, cacheSize for the
 * others) and colors, records _selectedIndex and notifies selectionChangeHander. SelectedIndex can
 * also select silently through SetSelection. Changing texts or skins reruns the initial selection,
 * and showing or hiding items flags the table for repositioning.
 */
using Engine;
using System.Collections.Generic;
using UnityEngine;

public class TabBar : UITable {
    public delegate void TabSelectionChange(int index);

    /// <summary>
    /// Either one prefab, or three: one for the first tab, one for the middle tabs and one for the
    /// last tab.
    /// </summary>
    public GameObject[] tabObject;
    public string[] tabText;

    public TabSelectionChange selectionChangeHander;

    bool _selectedUpdateColor;
    List<ToggleButton> buttonList = new List<ToggleButton>();

    protected ToggleButton currentSelected;
    public bool selectedFirstOne = true;
    /// <summary>
    /// -1 while nothing is selected.
    /// </summary>
    private int _selectedIndex = -1;

    Vector2 cacheSize;
    Vector2 newSize;

    bool _selectUpdateSize;
    /// <summary>
    /// When true, the SelectedIndex setter only updates visuals and skips OnToggleSelect, so
    /// selectionChangeHander is not called.
    /// </summary>
    private bool _skipCallbackFromSelectedIndex;

    public bool SkipCallbackFromSelectedIndex {
        get { return _skipCallbackFromSelectedIndex; }
        set { _skipCallbackFromSelectedIndex = value; }
    }

    public ToggleButton SelectedItem {
        get {
            return currentSelected;
        }
        set {
            OnToggleSelect(value);
        }
    }

    public int SelectedIndex {
        get {
            return _selectedIndex;
        }
        // The value is stored as given, while SetSelection clamps only the index it uses, so the
        // getter can return a value outside the button range.
        set {
            _selectedIndex = value;
            SetSelection(value, !_skipCallbackFromSelectedIndex);
        }
    }

    void Awake() {
        InitTabs();
    }

    /// <summary>
    /// Replaces the labels, adds or removes buttons to match, and selects index, 0 by default.
    /// </summary>
    public void SetTabTexts(string[] tabs, int index = 0) {
        tabText = tabs;
        InitTabs(index);
    }

    private void InitTabs(int index = 0) {
        InitButtonList();
        InitSelected(index);
        repositionNow = true;
    }

    /// <summary>
    /// Clearing the old selection first makes OnToggleSelect below see a change; index is used
    /// unchecked and must be below the button count.
    /// </summary>
    void InitSelected(int index = 0) {
        if (currentSelected != null) {
            currentSelected.selected = false;
            currentSelected = null;
            _selectedIndex = -1;
        }

        ToggleButton go;
        int i = 0;
        for (i = 0; i < tabText.Length; i++) {
            go = buttonList[i];
            go.selected = false;
            go.Label.text = tabText[i];
        }

        if (selectedFirstOne && buttonList.Count > 0) {
            buttonList[index].selected = true;
            OnToggleSelect(buttonList[index]);
        }
    }



    /// <summary>
    /// State changes only when a different button is clicked: the previous button gets its cached
    /// unselected size back before the new one grows to newSize. The handler is called on every
    /// call, even when the clicked button is already selected.
    /// </summary>
    protected virtual void OnToggleSelect(ToggleButton click) {
        if (currentSelected != click) {
            if (currentSelected != null) {
                currentSelected.isChangeColorOnSelect = _selectedUpdateColor;
                currentSelected.selected = false;
            }
            if (_selectUpdateSize) {
                if (currentSelected != null) {
                    currentSelected.UpdateButtonSize((int)cacheSize.x, (int)cacheSize.y);
                }
                click.UpdateButtonSize((int)newSize.x, (int)newSize.y);
            }
            click.isChangeColorOnSelect = _selectedUpdateColor;
            click.selected = true;
            currentSelected = click;
            _selectedIndex = buttonList.IndexOf(click);
        }

        if (selectionChangeHander != null) {
            selectionChangeHander(buttonList.IndexOf(click));
        }
    }

    /// <summary>
    /// Brings the button count to tabText.Length, destroying extras from the end or instantiating
    /// missing ones. With several prefabs, tab 0 uses tabObject[0], the last tab tabObject[2] and
    /// the others tabObject[1]; with one prefab every tab uses tabObject[0].
    /// </summary>
    void InitButtonList() {
        if (buttonList.Count > tabText.Length) {
            for (int i = tabText.Length; i < buttonList.Count; i++) {
                GameObject.Destroy(buttonList[i].gameObject);
            }
            buttonList.RemoveRange(tabText.Length, buttonList.Count - tabText.Length);
        } else {
            ToggleButton go = null;
            for (int i = buttonList.Count; i < tabText.Length; i++) {
                if (tabObject.Length > 1) {
                    if (i == 0) {
                        go = GameObject.Instantiate(tabObject[0]).GetComponent<ToggleButton>();
                    } else if (i == tabText.Length - 1) {
                        go = GameObject.Instantiate(tabObject[2]).GetComponent<ToggleButton>();
                    } else {
                        go = GameObject.Instantiate(tabObject[1]).GetComponent<ToggleButton>();
                    }
                } else {
                    go = GameObject.Instantiate(tabObject[0]).GetComponent<ToggleButton>();
                }
                GameTools.SetParent(transform, go.gameObject);
                go.name = "Toggle" + i.ToString("D2");
                go.handler = OnToggleSelect;
                NGUITools.SetActive(go.gameObject, true);
                buttonList.Add(go);
                go.isChangeColorOnSelect = _selectedUpdateColor;
            }
            // cacheSize becomes the size of the last button created; when none was created in this
            // call it falls back to 100 x 100, and when buttons were only removed it keeps its old
            // value.
            if (go != null) {
                cacheSize = go.GetButtonSize();
            } else {
                cacheSize = new Vector2(100, 100);
            }
        }
    }

    public void UpdateButtonSize(int width, int height) {
        for (int i = 0; i < buttonList.Count; i++) {
            buttonList[i].UpdateButtonSize(width, height);
        }
    }

    /// <summary>
    /// Rerunning the initial selection sets each button's selected state again, so the selected
    /// button's sprite name gets its _1 form and the others their _2 form.
    /// </summary>
    public void UpdateButtonSkin(string skinName) {
        for (int i = 0; i < buttonList.Count; i++) {
            buttonList[i].UpdateButtonSkin(skinName);
        }
        InitSelected();
    }



    /// <summary>
    /// With callSelect the selection goes through OnToggleSelect and fires selectionChangeHander;
    /// otherwise the same visual changes are made directly and no handler runs. Out-of-range
    /// indices are clamped, so 7 with 3 buttons selects button 2.
    /// </summary>
    void SetSelection(int index, bool callSelect = true) {
        if (buttonList.Count > 0)
            index = Mathf.Clamp(index, 0, buttonList.Count - 1);
        else
            index = 0;

        if (callSelect) {
            // After clamping this can only be true with no buttons, where it returns.
            if (index >= buttonList.Count) {
                if (buttonList.Count == 0) {
                    return;
                }
                index = buttonList.Count - 1;
            }
            OnToggleSelect(buttonList[index]);
        } else {
            if (_selectUpdateSize) {
                if (currentSelected != null) {
                    currentSelected.UpdateButtonSize((int)cacheSize.x, (int)cacheSize.y);
                }
                buttonList[index].UpdateButtonSize((int)newSize.x, (int)newSize.y);
            }
            if (currentSelected != null) {
                currentSelected.isChangeColorOnSelect = _selectedUpdateColor;
                currentSelected.selected = false;
            }
            currentSelected = buttonList[index];
            currentSelected.isChangeColorOnSelect = _selectedUpdateColor;
            currentSelected.selected = true;
        }
    }

    void OnDestory() {
        for (int i = 0; i < buttonList.Count; i++) {
            NGUITools.Destroy(buttonList[i]);
        }
        buttonList.Clear();
    }

    /// <summary>
    /// A hidden button stays in buttonList, so indices stay stable; repositionNow makes the UITable
    /// lay out the visible buttons again.
    /// </summary>
    public void HiddenItem(int index) {
        if (index < buttonList.Count) {
            NGUITools.SetActive(buttonList[index].gameObject, false);
            repositionNow = true;
        }
    }

    public void ShowItem(int index) {
        if (index < buttonList.Count) {
            NGUITools.SetActive(buttonList[index].gameObject, true);
            repositionNow = true;
        }
    }

    public ToggleButton GetItem(int index) {
        return buttonList[index];
    }

    /// <summary>
    /// Turns on size swapping: the current button takes width x height now and every later
    /// selection does too, while deselected buttons return to cacheSize.
    /// </summary>
    public void SelectUpdateSize(int width, int height) {
        newSize = new Vector2(width, height);
        if (currentSelected != null) {
            currentSelected.UpdateButtonSize(width, height);
        }
        _selectUpdateSize = true;
    }

    public void ShowTips(int index, bool value) {
        if (index < buttonList.Count) {
            buttonList[index].ShowTips(value);
        }
    }

    public void SelectedUpdateColor(bool value) {
        _selectedUpdateColor = value;
        for (int i = 0; i < buttonList.Count; i++) {
            buttonList[i].isChangeColorOnSelect = value;
            // Assigning selected to itself reruns its setter so the colors follow the new flag.
            buttonList[i].selected = buttonList[i].selected;
        }
    }
}
