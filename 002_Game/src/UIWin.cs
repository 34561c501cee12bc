/*
 * Shows a winner's name and cup count, and dispatches SHOW_DETAIL when the close sprite is
 * clicked.
 */
using UnityEngine;
using Game;

public class UIWin : MonoBehaviour
{
    UILabel l_name;

    UILabel l_cup;

    UISprite s_close;

    bool init;

    new void Awake()
    {
        PropsProxy prop = GetComponent<PropsProxy>();

        l_name = prop.Get<UILabel>("l_name");

        l_cup = prop.Get<UILabel>("l_cup");

        s_close = prop.Get<UISprite>("s_close");

        init = true;
    }

    void Start()
    {
        UIEventListener.Get(s_close.gameObject).onClick = OnClickClose;
    }

    public void SetInfo(string roleName,uint cup,m_fight_result_toc result)
    {
        // Runs Awake by hand when SetInfo is called before Unity has run it, so the labels are
        // looked up first.
        if (!init)
        {
            Awake();
        }

        l_name.text = roleName;
        l_cup.text = cup.ToString();
    }

    void OnClickClose(GameObject go)
    {
        GameDispatcher.Dispatch("SHOW_DETAIL");
    }

}
