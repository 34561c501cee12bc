using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Engine;
using Game;
using UnityEngine;
using Xunit;

public class MainMatchTests
{
    static readonly List<bool> s_changes = new List<bool>();
    static readonly EventCallback<bool> s_onChange = s_changes.Add;

    // A fresh engine with the tables loaded and the controllers listening, as after login.
    static void Begin()
    {
        EngineLoop.Reset();
        Object.Instantiate(Resources.Load("UICamera"));
        new GameObject("SoundManager").AddComponent<SoundManager>();
        ResourceManager.Instance.DownLoadBundle(URLConst.DATA_CONFIG, null, 100);
        EngineLoop.Run(2);
        DataManager.Instance.Init();
        Errors.ParseErrors();
        MatchController.Create();
        MainViewController.Create();
        GameDispatcher.RemoveEventListener("MATCH_CHANGE", s_onChange);
        GameDispatcher.AddEventListener("MATCH_CHANGE", s_onChange);
        s_changes.Clear();
    }

    static void Server(m_hdr msg) { NetSocketManager.Instance.SendClient(msg); }

    static void Click(GameObject go)
    {
        UICamera.Notify(go, "OnPress", true);
        UICamera.Notify(go, "OnPress", false);
    }

    static T Find<T>(string path) where T : Component
    {
        return GameObject.Find("UIMain").transform.Find(path).GetComponent<T>();
    }

    /// <summary>Runs act and returns what it logged.</summary>
    static string Log(Action act)
    {
        TextWriter old = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            act();
        }
        finally
        {
            Console.SetOut(old);
        }
        return log.ToString();
    }

    [Fact]
    public void MainScreenShowsTheRoleAndMatchStartsAndCancels()
    {
        Begin();
        var info = new m_role_info_toc();
        info.role = new p_role_base { id = 7, name = "hero", lv = 2, exp = 150 };
        info.coin = new p_role_coin { gold = 5, copper = 700 };
        info.arena = new p_role_arena { arena_lv = 3, cup = 250 };
        Server(info);
        EngineLoop.Run(3);

        Assert.Equal("hero", Find<UILabel>("p_main/l_player_name").text);
        Assert.Equal("2", Find<UILabel>("p_main/l_lv").text);
        Assert.Equal("150/300", Find<UILabel>("p_main/l_lv_pregress").text);
        Assert.Equal("5", Find<UILabel>("p_main/l_diamond_num").text);
        Assert.Equal("700", Find<UILabel>("p_main/l_gold_num").text);
        Assert.Equal("250", Find<UILabel>("p_main/p_arena/l_cup").text);

        GameObject battle = Find<MyButton>("p_main/p_arena/btn_battle").gameObject;
        GameObject cancel = Find<MyButton>("p_main/p_arena/btn_cancel").gameObject;
        Click(battle);
        Server(new m_match_do_toc());
        Assert.True(cancel.activeSelf && !battle.activeSelf);
        Click(cancel);
        Server(new m_match_cancel_toc());
        Assert.Equal(new[] { true, false }, s_changes);
        Assert.True(battle.activeSelf && !cancel.activeSelf);
    }
}
