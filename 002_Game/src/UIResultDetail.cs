/*
 * Fills a post-fight summary with a winner row and a loser row, resolving player names by matching
 * role ids from the fight result against the supplied role list. When the result names any
 * winners, only the first winner and the first loser are shown. Otherwise the draw entries are
 * split: the local player, as held by the Global singleton, fills the winner row, and each other
 * draw entry fills the loser row. Clicking the close sprite dispatches CLOSE_RESULT.
 */
using UnityEngine;
using Game;
using System.Collections.Generic;

public class UIResultDetail : MonoBehaviour
{
    UISprite s_close;

    UILabel l_winName;
    UILabel l_winExp;
    UILabel l_winCoin;
    UILabel l_winCup;

    UILabel l_loseName;
    UILabel l_loseExp;
    UILabel l_loseCoin;
    UILabel l_loseCup;

    bool init;

    new void Awake()
    {
        PropsProxy prop = GetComponent<PropsProxy>();

        l_winName = prop.Get<UILabel>("l_win_player_name");
        l_winExp = prop.Get<UILabel>("l_win_exp");
        l_winCoin = prop.Get<UILabel>("l_win_coin");
        l_winCup = prop.Get<UILabel>("l_win_cup");

        l_loseName = prop.Get<UILabel>("l_lose_player_name");
        l_loseExp = prop.Get<UILabel>("l_lose_exp");
        l_loseCoin = prop.Get<UILabel>("l_lose_coin");
        l_loseCup = prop.Get<UILabel>("l_lose_cup");

        s_close = prop.Get<UISprite>("s_close");

        init = true;
    }

    void Start()
    {
        UIEventListener.Get(s_close.gameObject).onClick = OnClickClose;
    }

    void OnClickClose(GameObject go)
    {
        GameDispatcher.Dispatch("CLOSE_RESULT");
    }

    public void SetInfo(m_fight_result_toc result,List<p_fight_role> roleList)
    {
        //有赢家
        if (result.win_roles.Count > 0)
        {
            // Linear scan by id; if no role matches, the name label keeps the text it had before.
            for (int i = 0; i < roleList.Count; i++)
            {
                if (roleList[i].id == result.win_roles[0].id)
                {
                    l_winName.text = roleList[i].role_name;
                }
            }

            l_winExp.text = "+" + result.win_roles[0].exp;
            l_winCoin.text = "+" + result.win_roles[0].copper;
            l_winCup.text = "+" + result.win_roles[0].cup;

            // Reads lose_roles[0] whenever win_roles is non-empty, so a loser entry is expected
            // alongside the winner.
            for (int i = 0; i < roleList.Count; i++)
            {
                if (roleList[i].id == result.lose_roles[0].id)
                {
                    l_loseName.text = roleList[i].role_name;
                }
            }

            l_loseExp.text = "+" + result.lose_roles[0].exp;
            l_loseCoin.text = "+" + result.lose_roles[0].copper;
            // There is no plus sign here, so the loser's cup value is shown exactly as received.
            l_loseCup.text = result.lose_roles[0].cup.ToString();
        }
        //平手
        else
        {
            for (int i = 0; i < result.draw_roles.Count; i++)
            {
                // When there is more than one other draw entry, each one overwrites the loser row,
                // so the last such entry stays on screen.
                if (result.draw_roles[i].id == Singleton<Global>.Instance.role.id)
                {
                    l_winName.text = Singleton<Global>.Instance.role.name;
                    l_winExp.text = "+" + result.draw_roles[i].exp;
                    l_winCoin.text = "+" + result.draw_roles[i].copper;
                    l_winCup.text = "+" + result.draw_roles[i].cup;
                }
                else
                {
                    for (int j = 0; j < roleList.Count; j++)
                    {
                        if (roleList[j].id == result.draw_roles[i].id)
                        {
                            l_loseName.text = roleList[j].role_name;
                        }
                    }

                    l_loseExp.text = "+" + result.draw_roles[i].exp;
                    l_loseCoin.text = "+" + result.draw_roles[i].copper;
                    l_loseCup.text = "+" + result.draw_roles[i].cup.ToString();
                }
            }
        }
    }
}
