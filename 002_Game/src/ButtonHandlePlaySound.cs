using Engine;
using UnityEngine;

/// <summary>
/// Sits on a MyButton's object: a click plays the button sound, then runs the handler.
/// </summary>
public class ButtonHandlePlaySound : MonoBehaviour
{
    /// <summary>
    /// Key of the click sound in f_sound_eff.
    /// </summary>
    public string soundName = "button_click";

    private MyButton.ButtonHandler m_handler;

    /// <summary>
    /// Replaces the button's handler; calling it again on the same button swaps the handler.
    /// </summary>
    public static void AddPlaySoundButtonHandle(MyButton btn, MyButton.ButtonHandler handler)
    {
        ButtonHandlePlaySound comp = btn.GetComponent<ButtonHandlePlaySound>();
        if (comp == null)
        {
            comp = btn.gameObject.AddComponent<ButtonHandlePlaySound>();
        }
        comp.m_handler = handler;
        btn.handler = comp.OnClick;
    }

    private void OnClick(MyButton btn)
    {
        SoundPlayCtrl.Instance.PlaySound(soundName);
        if (m_handler != null)
        {
            m_handler(btn);
        }
    }
}
