/*
 * Shows a popup that asks for a line of text. Show sets the prompt and callbacks through setBox,
 * stretches the collider over twice the screen size, pops the window up, applies the character
 * limit and default value, and plays an open sound. Every button press reaches ClickCallBack. It
 * gives the typed text to the string callback only for an OK-type button. It then closes the
 * window itself, or, when a button callback was given, leaves the closing to that callback.
 */
using UnityEngine;
using System;
using Engine.Utility;

public class MessageInputBox : MonoBehaviour
{
    private MyButton OK_button;
    private MyButton Cancel_button;
    private MyButton Close_button;
    private UILabel OK_label;
    private UILabel Cancel_label;

    private UILabel myLinker;
    private MyButton outSide;
    private UIInput input;

    private Action<string> m_callback = null;
    private MyButton.ButtonHandler m_btncallback = null;
    private string m_key;

    private void Awake()
    {
        PropsProxy proxy = GetComponent<PropsProxy>();
        OK_button = proxy.Get<MyButton>("btn_mb_OK");
        Cancel_button = proxy.Get<MyButton>("btn_mb_Cancel");
        // Close_button is the MyButton on this GameObject itself, not a named child.
        Close_button = GetComponent<MyButton>();
        myLinker = proxy.Get<UILabel>("l_message_text");
        OK_label = proxy.Get<UILabel>("OK_Label");
        Cancel_label = proxy.Get<UILabel>("Cancel_Label");
        input = proxy.Get<UIInput>("Input");
        DontDestroyOnLoad(this);
    }

    private void setBox(string content, Action<string> callback, MyButton.ButtonHandler btncallback)
    {
        // If Awake has not run yet (myLinker is null), it is called here first.
        if (myLinker == null)
            Awake();
        myLinker.text = content;
        OK_button.handler = ClickCallBack;
        Cancel_button.handler = ClickCallBack;
        Close_button.handler = ClickCallBack;
        m_callback = callback;
        m_btncallback = btncallback;
    }

    private void ClickCallBack(MyButton click)
    {
        // Only a button of type OK delivers input.value. Cancel and Close types go straight to the
        // close step.
        if (click.p_MyButtonType == MyButton.ButtonType.OK)
        {
            if (m_callback != null)
            {
                m_callback(input.value);
            }
        }
        if (m_btncallback == null)
        {
            Singleton<PopUpManager>.Instance.CloseWindow(gameObject, false);
        }

        else
        {
            m_btncallback(click);
        }
    }

    public void Show(string title, Action<string> callback, MyButton.ButtonHandler btncallback = null, int characterLimit = 10, string defaultValue = "")
    {
        setBox(title, callback, btncallback);
        // Sets the BoxCollider to twice the screen width and height, so presses around the panel
        // land on this object, whose MyButton is Close_button.
        gameObject.GetComponent<BoxCollider>().size = new Vector3(Screen.width * 2, Screen.height * 2, 0);
        gameObject.GetComponent<UIWidget>().enabled = true;
        Singleton<PopUpManager>.Instance.PopUpWindow(gameObject, false, false);
        // The limit and default text are applied after the popup opens. With the defaults, input
        // is capped at 10 characters and starts empty.
        input.characterLimit = characterLimit;
        input.value = defaultValue;
        UICamera.mainCamera.SendMessage("PlaySoundForSendMessage", "sounds/ui/common_open_window", SendMessageOptions.DontRequireReceiver);
    }
}
