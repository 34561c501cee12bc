/*
 * When send is pressed, passes the input's current text to SystemController.RequestGm. When close
 * is pressed, asks MainViewController to hide this panel. Awake finds the widgets and Start wires
 * the buttons.
 */
using UnityEngine;
using Game;

public class UIGMPanel : MonoBehaviour
{
    private MyButton btn_close;
    private UIInput input;
    private MyButton btn_send;

    void Awake()
    {
        PropsProxy pps = GetComponent<PropsProxy>();
        this.input = pps.Get<UIInput>("l_text");
        this.btn_send = pps.Get<MyButton>("btn_send");
        this.btn_close = pps.Get<MyButton>("btn_close");
    }

    void Start()
    {
        this.btn_send.handler = OnClickSend;
        this.btn_close.handler = OnClickClose;
    }

    private void OnClickSend(MyButton btn)
    {
        SystemController.Instance.RequestGm(input.value);
    }

    private void OnClickClose(MyButton btn)
    {
        BaseController<MainViewController>.Instance.HideGmPanel();
    }
}
