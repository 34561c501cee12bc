/*
 * Tests the main screen and the match flow on top of a freshly set-up client. Begin resets the
 * engine, loads the config bundle and the data tables, parses the errors, creates the match and
 * main-view controllers and records each MATCH_CHANGE value in the static s_changes. Some tests
 * call Connect to reach a GameServer over loopback and send real messages; others play server
 * replies straight into the client with Server and need no connection. Dispose disconnects, stops
 * any server, lets the engine run and then disposes both controllers after giving each one a model
 * manager by reflection. Begin must come before Connect, because the controllers have to listen
 * before replies arrive.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Engine;
using Game;
using Servers;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class MainMatchTests : IDisposable
{
    /// <summary>
    /// Shared by every test through the static dispatcher; Begin clears it after re-registering.
    /// </summary>
    static readonly List<bool> s_changes = new List<bool>();
    /// <summary>
    /// A single delegate is kept so that Begin can remove the previous registration before adding
    /// it again, leaving exactly one listener however many tests run.
    /// </summary>
    static readonly EventCallback<bool> s_onChange = s_changes.Add;

    /// <summary>
    /// Filled by the GM handler that Connect(true) adds, and read by
    /// TheGmPanelSendsItsTextToTheServer.
    /// </summary>
    readonly ConcurrentQueue<m_hdr> m_received = new ConcurrentQueue<m_hdr>();
    GameServer m_server;

    // A fresh engine with the tables loaded and the controllers listening, as after login.
    static void Begin()
    {
        EngineLoop.Reset();
        // The UI camera prefab is instantiated so that the UI can be built and clicked with
        // UICamera.Notify.
        Object.Instantiate(Resources.Load("UICamera"));
        new GameObject("SoundManager").AddComponent<SoundManager>();
        ResourceManager.Instance.DownLoadBundle(URLConst.DATA_CONFIG, null, 100);
        // Two frames pass after the bundle download is started, before DataManager.Init reads the
        // tables.
        EngineLoop.Run(2);
        DataManager.Instance.Init();
        Errors.ParseErrors();
        MatchController.Create();
        MainViewController.Create();
        // Removing before adding keeps a second Begin in the same process from registering the
        // listener twice.
        GameDispatcher.RemoveEventListener("MATCH_CHANGE", s_onChange);
        GameDispatcher.AddEventListener("MATCH_CHANGE", s_onChange);
        s_changes.Clear();
    }

    // The program keeps its controllers; the battle tests run without a main view, so these go.
    // BaseController.Dispose needs a modelMgr, which none of them has.
    public void Dispose()
    {
        // The disconnect comes first and two frames let the client handle it before the
        // controllers are dropped.
        NetSocketManager.Instance.Disconnect();
        m_server?.Stop();
        EngineLoop.Run(2);
        Drop(MainViewController.Instance);
        Drop(MatchController.Instance);
    }

    static void Drop<T>(BaseController<T> c)
    {
        // modelMgr is not public, so it is set through reflection; the new, empty BaseModelMgr is
        // enough for Dispose to run.
        typeof(BaseController<T>).GetField("modelMgr", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(c, new BaseModelMgr());
        c.Dispose();
    }

    /// <summary>The stand-in game server, its GM requests also recorded; the client connected to it.</summary>
    void Connect(bool recordGm = false)
    {
        m_server = new GameServer(0);
        SystemHandlers.Register(m_server);
        MatchHandlers.Register(m_server);
        FightHandlers.Register(m_server);
        MatchHandlers.MatchDelay = 300;
        if (recordGm)
        {
            // The recording handler is added before Start, so no GM request can arrive unrecorded.
            m_server.On<m_system_gm_tos>((req, s) => m_received.Enqueue(req));
        }
        m_server.Start();
        NetSocketManager.Instance.ConnectSocket("127.0.0.1", m_server.Port, 5000);
        // Until tries up to 400 times, sleeping 5 ms and stepping the engine each time, then
        // asserts done, so a connection that never comes fails instead of hanging.
        Until(() => NetSocketManager.Instance.IsConnected());
        EngineLoop.Run(2);
    }

    static void Until(Func<bool> done)
    {
        for (int i = 0; i < 400 && !done(); i++)
        {
            Thread.Sleep(5);
            EngineLoop.Step();
        }
        Assert.True(done());
    }

    /// <summary>
    /// Passes msg to the client's own handlers without any connection; the tests that never call
    /// Connect play the server's replies this way.
    /// </summary>
    static void Server(m_hdr msg) { NetSocketManager.Instance.SendClient(msg); }

    static void Click(GameObject go)
    {
        UICamera.Notify(go, "OnPress", true);
        UICamera.Notify(go, "OnPress", false);
    }

    static T Find<T>(string path) where T : Component
    {
        // Paths are relative to UIMain, so callers first wait until GameObject.Find finds the main
        // screen.
        return GameObject.Find("UIMain").transform.Find(path).GetComponent<T>();
    }

    /// <summary>Runs act and returns what it logged.</summary>
    static string Log(Action act)
    {
        // Console.Out is swapped to capture what act logs; finally restores it even if act throws.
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
    public void AfterLoginTheMainScreenShowsTheRoleAndAMatchStartsCancelsAndEndsInAFightOverTheSocket()
    {
        Begin();
        Connect();
        // Auth, then a GM command setting the cup to 250, then login, sent in that order, so the
        // main screen shows 250 once it appears.
        NetSocketManager.Instance.SendMessage(new m_system_auth_tos { account = "alice", ticket = LoginRoute.Ticket("alice") });
        NetSocketManager.Instance.SendMessage(new m_system_gm_tos { gm = "arena_cup,250" });
        NetSocketManager.Instance.SendMessage(new m_system_login_tos { role_id = 10001 });
        Until(() => GameObject.Find("UIMain") != null);
        // One more frame after UIMain appears, before its labels are read.
        EngineLoop.Run(1);

        Assert.Equal("alice", Find<UILabel>("p_main/l_player_name").text);
        Assert.Equal("1", Find<UILabel>("p_main/l_lv").text);
        Assert.Equal("0/100", Find<UILabel>("p_main/l_lv_pregress").text);
        Assert.Equal("10", Find<UILabel>("p_main/l_diamond_num").text);
        Assert.Equal("1000", Find<UILabel>("p_main/l_gold_num").text);
        Assert.Equal("250", Find<UILabel>("p_main/p_arena/l_cup").text);

        GameObject battle = Find<MyButton>("p_main/p_arena/btn_battle").gameObject;
        GameObject cancel = Find<MyButton>("p_main/p_arena/btn_cancel").gameObject;
        Click(battle);
        // Each click causes one MATCH_CHANGE; waiting for the count to reach 1 means the match has
        // started.
        Until(() => s_changes.Count == 1);
        Assert.True(cancel.activeSelf && !battle.activeSelf);
        Click(cancel);
        Until(() => s_changes.Count == 2);
        Assert.True(battle.activeSelf && !cancel.activeSelf);
        Assert.False(Find<UILabel>("p_main/p_arena/p_search/l_text").gameObject.activeInHierarchy);
        // After 400 ms and two more frames the count is still 2, so the cancelled match did not go
        // on to end in a fight.
        Thread.Sleep(400);
        EngineLoop.Run(2);
        Assert.Equal(2, s_changes.Count);

        // Uncancelled, the match ends in the fight info: the AI rival, then the player, on map 1.
        m_fight_info_toc fight = null;
        // The listener is kept in a variable so the same delegate can be removed after the fight
        // info arrives.
        EventCallback<m_hdr> onFight = h => fight = (m_fight_info_toc)h;
        NetSocketManager.Instance.AddEventListener("m_fight_info_toc", onFight);
        Click(battle);
        Until(() => fight != null);
        NetSocketManager.Instance.RemoveEventListener("m_fight_info_toc", onFight);

        // True and false from the first match and its cancel, then true from the second click and
        // false when the fight info ends the match.
        Assert.Equal(new[] { true, false, true, false }, s_changes);
        Assert.Equal(new[] { "AI", "alice" }, fight.roles.Select(r => r.role_name));
        // The first two buildings have camps 0 and 1; the other three have camp 4.
        Assert.Equal(new[] { 0, 1, 4, 4, 4 }, fight.buildings.Select(b => (int)b.camp));
    }

    // With the main screen up, a GM command's role info (and coin) from the server changes its labels through Global's setters.
    [Fact]
    public void ALaterRoleInfoChangesTheOpenMainScreensLabels()
    {
        Begin();
        Connect();
        NetSocketManager.Instance.SendMessage(new m_system_auth_tos { account = "alice", ticket = LoginRoute.Ticket("alice") });
        NetSocketManager.Instance.SendMessage(new m_system_login_tos { role_id = 10001 });
        Until(() => GameObject.Find("UIMain") != null);
        EngineLoop.Run(1);
        // No GM command is sent before this login, so the cup starts at 0.
        Assert.Equal("0", Find<UILabel>("p_main/p_arena/l_cup").text);

        NetSocketManager.Instance.SendMessage(new m_system_gm_tos { gm = "arena_cup,200" });
        NetSocketManager.Instance.SendMessage(new m_system_gm_tos { gm = "win_cnt,1" });
        NetSocketManager.Instance.SendMessage(new m_system_gm_tos { gm = "gold,55" });
        // The three commands are sent in order, so once the gold value 55 shows in the diamond
        // label, the replies to the two earlier commands have been handled too.
        Until(() => Find<UILabel>("p_main/l_diamond_num").text == "55");

        Assert.Equal("200", Find<UILabel>("p_main/p_arena/l_cup").text);
        Assert.Equal("alice", Find<UILabel>("p_main/l_player_name").text);
    }

    // A refused match clears the state even while matching; a refused cancel and a failed fight
    // info keep it; the fight info ends the match.
    [Theory]
    [InlineData("do", 301u, "已在匹配中", false)]
    [InlineData("cancel", 302u, "当前不在匹配中", true)]
    [InlineData("fight", 1u, "系统繁忙，请稍后再试", true)]
    [InlineData("fight", 0u, null, false)]
    public void MatchStateFollowsTheRepliesAndAnErrnoShowsItsText(string reply, uint errno, string text, bool after)
    {
        Begin();
        // Without a login the role is set directly, and the do reply puts the controller into
        // matching before s_changes is cleared, so every case starts while matching.
        Global.Instance.role = new p_role_base { id = 7, name = "hero" };
        Server(new m_match_do_toc());
        s_changes.Clear();
        var fight = new m_fight_info_toc { errno = errno, map_id = 1 };
        fight.roles.Add(new p_fight_role { id = 7, camp = 0, role_name = "hero", is_in = true });
        fight.roles.Add(new p_fight_role { id = 8, camp = 1, role_name = "ai", is_in = true });
        // Chooses this case's reply: a do or cancel reply with the case's errno, or the fight info
        // built above with that errno.
        m_hdr msg = reply == "do" ? new m_match_do_toc { errno = errno } : reply == "cancel" ? new m_match_cancel_toc { errno = errno } : fight;

        // Captures the log so that the errno's text can be looked for in it.
        string log = Log(() => Server(msg));

        // Exactly one MATCH_CHANGE, carrying the expected state, and the controller's flag agrees
        // with it.
        Assert.Equal(new[] { after }, s_changes);
        Assert.Equal(after, MatchController.Instance.isMatching);
        if (text != null)
        {
            Assert.Contains(text, log);
        }
    }

    // A coin reply refreshes only its own label: type 1 gold (the diamond label), other copper.
    [Fact]
    public void CoinRepliesRefreshTheirOwnLabel()
    {
        Begin();
        // With no connection, a role info is enough to bring up UIMain, and three frames let it
        // build before the coin replies come.
        Server(new m_role_info_toc { role = new p_role_base { name = "hero", lv = 1 } });
        EngineLoop.Run(3);
        Server(new m_role_coin_toc { type = 1, cnt = 40 });
        Server(new m_role_coin_toc { type = 2, cnt = 900 });

        Assert.Equal("40", Find<UILabel>("p_main/l_diamond_num").text);
        Assert.Equal("900", Find<UILabel>("p_main/l_gold_num").text);
    }

    // The GM panel over the main view sends its text to the server; close hides it.
    [Fact]
    public void TheGmPanelSendsItsTextToTheServer()
    {
        Begin();
        Connect(true);
        Server(new m_role_info_toc { role = new p_role_base { name = "hero", lv = 1 } });
        EngineLoop.Run(3);
        // One frame after the panel is shown, before its input is set.
        MainViewController.Instance.ShowGmPanel();
        GameObject panel = GameObject.Find("UIMain").GetComponentInChildren<UIGMPanel>().gameObject;
        EngineLoop.Run(1);
        panel.transform.Find("l_text").GetComponent<UIInput>().value = "gold,100";
        Click(panel.transform.Find("btn_send").gameObject);
        // Waits until the server's handler has recorded the request.
        Until(() => m_received.Count == 1);
        Click(panel.transform.Find("btn_close").gameObject);

        Assert.Equal("gold,100", Assert.IsType<m_system_gm_tos>(m_received.Single()).gm);
        Assert.False(panel.activeSelf);
    }
}
