/*
 * Badge that shows a building's number and fills its background from 0.4 to 1.0 with number/max.
 * For example, 5 of 10 gives 0.7.
 */
using UnityEngine;

public class UIHudNumberItem : MonoBehaviour
{
    private UISprite s_bg;
    private UILabel l_number;

    void Awake()
    {
        PropsProxy pps = GetComponent<PropsProxy>();
        this.s_bg = pps.Get<UISprite>("s_bg1");
        this.l_number = pps.Get<UILabel>("l_number");
    }

    public void ShowNumber(int number, int max)
    {
        this.l_number.text = number.ToString();
        this.s_bg.fillAmount = 0.40f + (float)number / max * 0.6f;
    }
}
