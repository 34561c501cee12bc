/*
 * Builds and lays out a modal NGUI message dialog. Show fills in the title, text and button labels
 * through setBox, hands the object to PopUpManager and raises a resize flag. The next Update uses
 * the text label's height to reposition the buttons, inner panel, close button, title and
 * background, then clears the flag, so layout runs once per Show rather than every frame. Widget
 * references are fetched by name through PropsProxy in Awake, and setBox calls Awake itself if
 * they are still empty. Confirm and cancel clicks call DefaultUI.CloseAlert and then the stored
 * callback; the close button only calls CloseAlert.
 */
using UnityEngine;

public class MessageBox : MonoBehaviour
{

    [HideInInspector]
    public float single_btn_posX;
    /// <summary>
    /// Title letter spacing used when the title is longer than four characters. Unlike its
    /// neighbours, it is not hidden from the Inspector.
    /// </summary>
    public int more_word_title_space_x;
    #region NGUI定位用
    /// <summary>
    /// Update applies the offsets without a _NOT_CONTAIN suffix when backgroundContainButton is
    /// true and the _NOT_CONTAIN ones otherwise; the close and title offsets apply in both layouts.
    /// These fields are public and therefore still serialized, so values saved on the prefab take
    /// precedence over these initializers.
    /// </summary>
    [HideInInspector]
    public int OFFSET_TEXT_TO_BUTTON = 66;
    [HideInInspector]
    public int OFFSET_BG2_SIZE = 32;
    [HideInInspector]
    public int OFFSET_BG2_CENTER = 18;
    [HideInInspector]
    public int OFFSET_CONTENT_CENTER = 5;
    [HideInInspector]
    public int OFFSET_CLOSE_X = 220;
    [HideInInspector]
    public int OFFSET_TEXT_TO_CLOSE = 67;
    [HideInInspector]
    public int OFFSET_TEXT_TO_TITLE = 66;
    [HideInInspector]
    public int OFFSET_BG_SIZE = 16;
    [HideInInspector]
    public int OFFSET_BG_CENTER_X = -8;

    [HideInInspector]
    public int OFFSET_TEXT_TO_BUTTON_NOT_CONTAIN = 35;
    [HideInInspector]
    public int OFFSET_BG2_SIZE_NOT_CONTAIN = 10;
    [HideInInspector]
    public int OFFSET_BG2_CENTER_NOT_CONTAIN = 3;
    [HideInInspector]
    public int OFFSET_CONTENT_CENTER_NOT_CONTAIN = 5;
    [HideInInspector]
    public int OFFSET_BG_SIZE_NOT_CONTAIN = 16;
    [HideInInspector]
    public int OFFSET_BG_CENTER_X_NOT_CONTAIN = 15;

    /// <summary>
    /// setBox picks between these by label length: more than two characters uses the FOUR_WORD
    /// width and x, anything else uses TWO_WORD. Both pairs hold equal numbers here.
    /// </summary>
    [HideInInspector]
    public int TWO_WORD_BTN_WIDTH = 182;
    [HideInInspector]
    public int FOUR_WORD_BTN_WIDTH = 182;
    [HideInInspector]
    public int TWO_WORD_BTN_X = 115;
    [HideInInspector]
    public int FOUR_WORD_BTN_X = 115;
    /// <summary>
    /// Confirm button x when both buttons are shown. setBox overwrites it from the width tables,
    /// and Update doubles it when it estimates the width of the button row.
    /// </summary>
    [HideInInspector]
    public float double_btn_ok_posX = 115f;
    /// <summary>
    /// Negative mirror of the confirm x, written by setBox as -FOUR_WORD_BTN_X or -TWO_WORD_BTN_X.
    /// </summary>
    [HideInInspector]
    public float double_btn_cancel_posX = -115f;
    /// <summary>
    /// Title letter spacing for titles of four characters or fewer.
    /// </summary>
    [HideInInspector]
    public int four_word_title_space_x = 7;

    #endregion

    /// <summary>
    /// setBox also checks this reference for null to tell that Awake has not yet run.
    /// </summary>
    public MyButton btn_confirm;
    private MyButton btn_cancel, btn_close;
    private UILabel l_title, l_text, l_ok, l_cancel;
    private UISprite s_title_bg, s_title, s_background, s_bg2, s_confirm, s_cancel;
    private GameObject p_content;

    /// <summary>
    /// Replaced on every setBox, so a later Show discards the handler passed to an earlier one.
    /// </summary>
    private MyButton.ButtonHandler m_callback = null;
    private string m_key;
    /// <summary>
    /// Selects which offset set Update uses, which decides whether the inner panel and background
    /// extend down around the buttons.
    /// </summary>
    private bool backgroundContainButton = false;
    /// <summary>
    /// Set at the end of setBox and cleared at the end of Update, so the layout pass runs once, in
    /// the first Update after setBox.
    /// </summary>
    private bool resize = false;

    private void Awake()
    {
        // Each widget is looked up by its name in the PropsProxy, so these names must match the
        // names registered on the prefab.
        var proxy = GetComponent<PropsProxy>();
        btn_confirm = proxy.Get<MyButton>("btn_mb_OK");
        btn_cancel = proxy.Get<MyButton>("btn_mb_Cancel");
        btn_close = proxy.Get<MyButton>("btn_close");
        l_title = proxy.Get<UILabel>("l_title");
        l_text = proxy.Get<UILabel>("l_message_text");
        l_ok = proxy.Get<UILabel>("l_ok_text");
        l_cancel = proxy.Get<UILabel>("l_cancel_text");
        s_title_bg = proxy.Get<UISprite>("s_title_bg");
        s_title = proxy.Get<UISprite>("s_title");
        s_background = proxy.Get<UISprite>("e_messagebox_background");
        s_bg2 = proxy.Get<UISprite>("s_bg2");
        s_confirm = proxy.Get<UISprite>("s_confirm");
        s_cancel = proxy.Get<UISprite>("s_cancel");
        p_content = proxy.GetGameObject("p_content");

        // Keeps the dialog's GameObject alive across scene loads.
        DontDestroyOnLoad(this);
        // Confirm and cancel share ClickCallBack, so the caller's callback tells them apart by the
        // MyButton it receives.
        btn_confirm.handler = ClickCallBack;
        btn_cancel.handler = ClickCallBack;
        btn_close.handler = ClickClose;
    }

    void Update()
    {
        if (resize)
        {
            // Button row width: with both buttons active, one button's width plus twice the
            // confirm x, e.g. 182 + 115 * 2 = 412 with the default tables; with a single button,
            // just its width.
            int messagebox_button_width = 0;
            var btn_mb_ok_sprite = btn_confirm.GetComponent<UISprite>();
            if (btn_confirm.GetActive() && btn_cancel.GetActive())
            {
                messagebox_button_width = btn_mb_ok_sprite.width + (int)double_btn_ok_posX * 2;
            }
            else
            {
                messagebox_button_width = btn_mb_ok_sprite.width;
            }
            int w = l_text.width > messagebox_button_width ? l_text.width : messagebox_button_width;
            int h = l_text.height;
            if (backgroundContainButton)
            {
                // buttons下面空隙过小时，文字与buttons太近.
                float newPosY =  l_text.transform.localPosition.y - h / 2f - OFFSET_TEXT_TO_BUTTON;
                // Treating the text's y as its vertical center, the buttons go
                // OFFSET_TEXT_TO_BUTTON below its bottom edge. For example, text at y 40 with
                // height 100 gives 40 - 50 - 66 = -76.
                btn_confirm.transform.localPosition = new Vector3(btn_confirm.transform.localPosition.x,  newPosY, 0);
                btn_cancel.transform.localPosition = new Vector3(btn_cancel.transform.localPosition.x,  newPosY, 0);

                // The panel height covers the text, the gap and the upper half of a button plus a
                // margin, e.g. 100 + 66 + 30 + 32 = 228 for a 60-high button. Its center is then
                // set so the top sits OFFSET_BG2_CENTER above the text's top. Here h / 2 is
                // integer division, so odd heights round down.
                s_bg2.height = h + OFFSET_TEXT_TO_BUTTON + btn_mb_ok_sprite.height /2 + OFFSET_BG2_SIZE;
                s_bg2.transform.localPosition = new Vector3(0, l_text.transform.localPosition.y + h / 2 + OFFSET_BG2_CENTER - s_bg2.height / 2, 0);
                p_content.transform.localPosition = new Vector3(0, OFFSET_CONTENT_CENTER, 0);
            }
            else
            {
                // buttons下面空隙过小时，文字与buttons太近.
                float newPosY =  l_text.transform.localPosition.y - h / 2f - OFFSET_TEXT_TO_BUTTON_NOT_CONTAIN;
                btn_confirm.transform.localPosition = new Vector3(btn_confirm.transform.localPosition.x,  newPosY, 0);
                btn_cancel.transform.localPosition = new Vector3(btn_cancel.transform.localPosition.x,  newPosY, 0);

                // Without the buttons inside, the panel only pads the text height and is centered
                // just above the text.
                s_bg2.height = h + OFFSET_BG2_SIZE_NOT_CONTAIN;
                s_bg2.transform.localPosition = new Vector3(0, l_text.transform.localPosition.y + OFFSET_BG2_CENTER_NOT_CONTAIN, 0);
                p_content.transform.localPosition = new Vector3(0, OFFSET_CONTENT_CENTER_NOT_CONTAIN, 0);
            }           

            // In either layout, the close button and the title are anchored to the text's top
            // edge.
            btn_close.transform.localPosition = new Vector3(OFFSET_CLOSE_X, l_text.transform.localPosition.y + h / 2 + OFFSET_TEXT_TO_CLOSE, 0);

            l_title.transform.localPosition = new Vector3(0, l_text.transform.localPosition.y + h / 2 + OFFSET_TEXT_TO_TITLE, 0);
            s_title_bg.transform.localPosition = new Vector3(0, l_title.transform.localPosition.y, 0);
            // The bounds must be measured after every child above has moved; computing them
            // earlier would size the background from the old positions.
            Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(p_content.transform);

            int content_width = (int)(bounds.size.x);
            int content_height = (int)(bounds.size.y);

            if (backgroundContainButton)
            {
                // The background is the measured content height plus a margin. OFFSET_BG_CENTER_X
                // shifts its vertical position relative to p_content.
                s_background.height = content_height + OFFSET_BG_SIZE;
                s_background.transform.localPosition = new Vector3(0, p_content.transform.localPosition.y + OFFSET_BG_CENTER_X, 0);
            }
            else
            {
                s_background.height = content_height + OFFSET_BG_SIZE_NOT_CONTAIN;
                s_background.transform.localPosition = new Vector3(0, p_content.transform.localPosition.y + OFFSET_BG_CENTER_X_NOT_CONTAIN, 0);
            }

            resize = false;
        }
    }
    /// <summary>
    /// Fills every widget from the arguments and chooses the button layout, but measures nothing;
    /// measuring is left to Update through the resize flag. title is read for its Length, so it
    /// must not be null. okText and cancelText may be null or empty.
    /// </summary>
    private void setBox(string content, MyButton.ButtonType button, MyButton.ButtonHandler callback, string okText, string cancelText, string title, string titleSpite, bool containButton, bool showCloseBtn = true)
    {
        content = content;
        // Awake does not run on an inactive object, so the references may still be missing here
        // and are fetched on demand.
        if (btn_confirm == null)
            Awake();

        l_title.text = title;
        // For example, "Notice" (6 characters) gets more_word_title_space_x, and a four-character
        // title gets four_word_title_space_x.
        if (title.Length > 4)
        {
            l_title.spacingX = more_word_title_space_x;
        }
        else
        {
            l_title.spacingX = four_word_title_space_x;
        }
        s_title.spriteName = titleSpite;
        l_text.text = content;
        // An empty okText hides the text label and shows the s_confirm sprite in its place. The
        // button width and stored x then keep their values from the previous call.
        if (string.IsNullOrEmpty(okText))
        {
            NGUITools.SetActive(l_ok.gameObject, false);
            NGUITools.SetActive(s_confirm.gameObject, true);
        }
        else
        {
            // Text longer than two characters gets the FOUR_WORD width with spacing 3; shorter
            // text gets TWO_WORD with spacing 9. The chosen x is kept for the OKAndCancel
            // placement below.
            if (okText.Length > 2)
            {
                btn_confirm.backgroundSprite.width = FOUR_WORD_BTN_WIDTH;
                l_ok.spacingX = 3;
                double_btn_ok_posX = FOUR_WORD_BTN_X;

            }
            else
            {
                btn_confirm.backgroundSprite.width = TWO_WORD_BTN_WIDTH;
                l_ok.spacingX = 9;
                double_btn_ok_posX = TWO_WORD_BTN_X;

            }
            l_ok.text = okText;
            NGUITools.SetActive(l_ok.gameObject, true);
            NGUITools.SetActive(s_confirm.gameObject, false);
        }
        // This mirrors the OK handling, but stores a negative x so the cancel button sits on the
        // left.
        if (string.IsNullOrEmpty(cancelText))
        {
            NGUITools.SetActive(l_cancel.gameObject, false);
            NGUITools.SetActive(s_cancel.gameObject, true);
        }
        else
        {
            if (cancelText.Length > 2)
            {
                btn_cancel.backgroundSprite.width = FOUR_WORD_BTN_WIDTH;
                l_cancel.spacingX = 3;
                double_btn_cancel_posX = -FOUR_WORD_BTN_X;

            }
            else
            {
                btn_cancel.backgroundSprite.width = TWO_WORD_BTN_WIDTH;
                l_cancel.spacingX = 9;
                double_btn_cancel_posX = -TWO_WORD_BTN_X;
            }
            l_cancel.text = cancelText;
            NGUITools.SetActive(l_cancel.gameObject, true);
            NGUITools.SetActive(s_cancel.gameObject, false);
        }


        // OKAndCancel places both buttons, and cancel takes confirm's y and z. Cancel shows only
        // the cancel button at single_btn_posX. Every other type (OK, Close) shows only confirm at
        // single_btn_posX, using the cancel button's y and z.
        if (button == MyButton.ButtonType.OKAndCancel)
        {
            btn_confirm.transform.localPosition = new Vector3(double_btn_ok_posX, btn_confirm.transform.localPosition.y, btn_confirm.transform.localPosition.z);
            NGUITools.SetActive(btn_confirm.gameObject, true);
            btn_cancel.transform.localPosition = new Vector3(double_btn_cancel_posX, btn_confirm.transform.localPosition.y, btn_confirm.transform.localPosition.z);
            NGUITools.SetActive(btn_cancel.gameObject, true);
        }
        else if (button == MyButton.ButtonType.Cancel)
        {
            btn_cancel.transform.localPosition = new Vector3(single_btn_posX, btn_cancel.transform.localPosition.y, btn_cancel.transform.localPosition.z);
            NGUITools.SetActive(btn_cancel.gameObject, true);
            NGUITools.SetActive(btn_confirm.gameObject, false);
        }
        else
        {
            btn_confirm.transform.localPosition = new Vector3(single_btn_posX, btn_cancel.transform.localPosition.y, btn_cancel.transform.localPosition.z);
            NGUITools.SetActive(btn_confirm.gameObject, true);
            NGUITools.SetActive(btn_cancel.gameObject, false);
        }

        NGUITools.SetActive(btn_close.gameObject, showCloseBtn);
        m_callback = callback;
        backgroundContainButton = containButton;
        resize = true;
    }

    /// <summary>
    /// Public entry point: configures the widgets through setBox, then asks PopUpManager to display
    /// this GameObject. The layout pass follows in the next Update.
    /// </summary>
    public void Show(string content,
                           MyButton.ButtonType button,
                           MyButton.ButtonHandler callback,
                           string okText, string cancelText,
                           string title, string titleSpite,
                           bool containButton, bool showCloseBtn = true)
    {
        this.setBox(content, button, callback, okText, cancelText, title, titleSpite, containButton, showCloseBtn);
        Singleton<PopUpManager>.Instance.PopUpWindow(gameObject, false, false);
    }

    /// <summary>
    /// CloseAlert runs before the callback. A null m_callback is skipped, so the click then only
    /// closes the alert.
    /// </summary>
    private void ClickCallBack(MyButton btn)
    {
        DefaultUI.CloseAlert();
        if (m_callback != null)
        {
            m_callback(btn);
        }
    }

    /// <summary>
    /// The close button bypasses m_callback, so the caller is not told about a close click.
    /// </summary>
    private void ClickClose(MyButton btn)
    {
        DefaultUI.CloseAlert();
    }
}
