/*
 * Shows the player's arena cup count and tier from Global, and switches the panel between an idle
 * state and a searching state that follows MatchController's matching flag. OnEnable and the
 * MATCH_CHANGE event both pass through OnMatchChange, which swaps the buttons, the search panel
 * and the music. While searching, Update animates dots on the status text, and clicks only send
 * requests to MatchController.
 */
using System.Collections.Generic;
using UnityEngine;
using Engine;
using Game;

public class UIArena : MonoBehaviour
{
    UILabel l_cup;
    UILabel l_arena;
    UILabel l_text;
    MyButton btn_battle;
    MyButton btn_cancel;
    GameObject searchGo;

    /// <summary>
    /// True while searching; Update animates the dots only then.
    /// </summary>
    bool mMathcing = false;
    /// <summary>
    /// Real time of the last dot step, so the animation ignores the time scale.
    /// </summary>
    float mMatchingTime;
    int signCount;

    void Awake()
    {
        PropsProxy proxy = GetComponent<PropsProxy>();
        l_cup = proxy.Get<UILabel>("l_cup");
        l_arena = proxy.Get<UILabel>("l_arena");
        l_text = proxy.Get<UILabel>("l_text");
        btn_battle = proxy.Get<MyButton>("btn_battle");
        btn_cancel = proxy.Get<MyButton>("btn_cancel");
        searchGo = proxy.GetGameObject("p_search");
    }

    void Start()
    {
        ButtonHandlePlaySound.AddPlaySoundButtonHandle(btn_battle, OnClickBattle);
        ButtonHandlePlaySound.AddPlaySoundButtonHandle(btn_cancel, OnClickCancel);
        GameDispatcher.AddEventListener<bool>("MATCH_CHANGE", OnMatchChange);
        GameDispatcher.AddEventListener("ARENA_CUP_CHANGE", OnArenaCupChange);
        GameDispatcher.AddEventListener("ARENA_LV_CHANGE", OnArenaLvChange);
    }

    void OnDestroy()
    {
        GameDispatcher.RemoveEventListener<bool>("MATCH_CHANGE", OnMatchChange);
        GameDispatcher.RemoveEventListener("ARENA_CUP_CHANGE", OnArenaCupChange);
        GameDispatcher.RemoveEventListener("ARENA_LV_CHANGE", OnArenaLvChange);
    }

    /// <summary>
    /// Runs on every activation, including the first, which comes before Start registers the
    /// listeners, so labels and matching state are read directly here; each run also restarts the
    /// music.
    /// </summary>
    void OnEnable() 
    {
        l_cup.text = Singleton<Global>.Instance.arena.cup.ToString();
        l_arena.text = Singleton<Global>.Instance.arena.arena_lv + "阶竞技场";
        OnMatchChange(BaseController<MatchController>.Instance.isMatching);
    }

    void Update()
    {        
        if (mMathcing && (Time.realtimeSinceStartup - mMatchingTime) > 0.7f)
        {
            mMatchingTime = Time.realtimeSinceStartup;
            // Cycle: starting at one dot with signCount 0, five ticks of more than 0.7 s each grow
            // the text to six dots with signCount 5, and the sixth tick resets it to one dot.
            if (signCount > 4)
            {
                l_text.text = "正在为您匹配对手.";
                signCount = 0;
            }
            else 
            {
                l_text.text += ".";
                signCount++;
            }
        }
    }

    void OnMatchChange(bool matching) 
    {
        mMathcing = matching;
        if (matching)
        {
            signCount = 0;
            l_text.text = "正在为您匹配对手.";
            mMatchingTime = Time.realtimeSinceStartup;
            NGUITools.SetActive(btn_battle.gameObject, false, false);
            NGUITools.SetActive(btn_cancel.gameObject, true, false);
            NGUITools.SetActive(searchGo, true, false);
            SoundManager.Instance.StopMusic(false);
            SoundManager.Instance.PlayMusic(Global.Instance.GetSoundPath("Match_Timer"), true, true, 1f);
        }
        else 
        {
            NGUITools.SetActive(btn_battle.gameObject, true, false);
            NGUITools.SetActive(btn_cancel.gameObject, false, false);
            NGUITools.SetActive(searchGo, false, false);
            SoundManager.Instance.StopMusic(false);
            SoundManager.Instance.PlayMusic(Global.Instance.GetSoundPath("Background_Music"), true, true, 1f);
        }
    }

    void OnArenaLvChange() 
    {
        l_arena.text = Singleton<Global>.Instance.arena.arena_lv + "阶竞技场";
    }

    void OnArenaCupChange()
    {
        l_cup.text = Singleton<Global>.Instance.arena.cup.ToString();
    }

    void OnClickBattle(MyButton btn) 
    {
        // Buttons are not switched here; they change only when OnMatchChange runs.
        BaseController<MatchController>.Instance.RequestMatch(1, new List<uint>());
    }

    void OnClickCancel(MyButton btn)
    {
        BaseController<MatchController>.Instance.RequestCancel();
    }
}
