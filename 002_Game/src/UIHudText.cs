/*
 * Floating HUD text that restarts its label's position tween each time it is shown. The owner can
 * register a callback that runs when the tween finishes.
 */
using UnityEngine;

public class UIHudText : MonoBehaviour
{
    private UILabel l_text;
    private TweenPosition tween;

    void Awake()
    {
        PropsProxy pps = GetComponent<PropsProxy>();
        this.l_text = pps.Get<UILabel>("l_text");
        this.tween = this.l_text.GetComponent<TweenPosition>();
    }

    public void ShowText(string str)
    {
        this.l_text.text = str;
        this.tween.ResetToBeginning();
        this.tween.PlayForward();
    }

    public void SetTweenEndCallback(EventDelegate.Callback callback)
    {
        this.tween.SetOnFinished(callback);
    }
}
