/*
 * Fills a draw result panel with both sides' names and cup totals by pairing each role in the
 * result with the fight's role list by id. Clicking the close sprite dispatches SHOW_DETAIL.
 */
using System.Collections.Generic;
using UnityEngine;
using Engine;
using Game;

public class UIDraw : MonoBehaviour
{
    UILabel l_myName;
    UILabel l_enemyName;
    UILabel l_myCup;
    UILabel l_enemyCup;
    UISprite s_close;
    bool init;

    void Awake()
    {
        PropsProxy proxy = GetComponent<PropsProxy>();
        l_myName = proxy.Get<UILabel>("l_myName");
        l_myCup = proxy.Get<UILabel>("l_myCup");
        l_enemyName = proxy.Get<UILabel>("l_enemyName");
        l_enemyCup = proxy.Get<UILabel>("l_enemyCup");
        s_close = proxy.Get<UISprite>("s_close");
        init = true;
    }

    void Start()
    {
        UIEventListener.Get(s_close.gameObject).onClick = OnClickClose;
    }

    public void SetInfo(m_fight_result_toc result, List<p_fight_role> roleList)
    {
        // SetInfo can run before Unity has called Awake on an inactive object, so the labels are
        // resolved here, and init records that the lookup was done.
        if (!init) 
        {
            Awake();
        }
        for (int i = 0; i < result.draw_roles.Count; i++)
        {
            for (int j = 0; j < roleList.Count; j++)
            {
                if (result.draw_roles[i].id == roleList[j].id)
                {
                    // Stored cup plus the draw's change; under C#'s default unchecked arithmetic,
                    // 100 plus a change of -5 cast to uint wraps to 95.
                    uint cup = roleList[j].cup + (uint)result.draw_roles[i].cup;
                    if (result.draw_roles[i].id == Global.Instance.role.id)
                    {
                        l_myName.text = roleList[j].role_name;
                        l_myCup.text = cup.ToString();
                    }
                    else 
                    {
                        l_enemyName.text = roleList[j].role_name;
                        l_enemyCup.text = cup.ToString();
                    }
                }
            }
        }       
    }

    void OnClickClose(GameObject go)
    {
        GameDispatcher.Dispatch("SHOW_DETAIL");
    }
}
