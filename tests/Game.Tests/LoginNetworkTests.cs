using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Engine;
using Game;
using Servers;
using UnityEngine;
using Xunit;

/// <summary>
/// The session as the player has it (debug login, HTTP auth, server list, socket auth and login) against the
/// stand-in servers on free ports, then the socket rules it rests on.
/// </summary>
public class LoginNetworkTests : IDisposable
{
    private readonly List<string> m_events = new List<string>();
    private readonly List<m_hdr> m_received = new List<m_hdr>();
    private FileServer m_files;
    private GameServer m_game;
    private TcpListener m_peer;

    public void Dispose()
    {
        NetSocketManager mgr = NetSocketManager.Instance;
        mgr.RemoveEventListener(NetSocketManager.CONNECTED, OnConnected);
        mgr.RemoveEventListener(NetSocketManager.DISCONNECTED, OnDisconnected);
        mgr.RemoveEventListener(NetSocketManager.CONNECTED_FAIL, OnFail);
        mgr.RemoveEventListener<m_hdr>("m_system_login_toc", m_received.Add);
        mgr.Disconnect();
        m_files?.Stop();
        if (m_game != null)
        {
            // The controllers the login made go with this test's engine.
            m_game.Stop();
            game.modules.battle.BattleController.Instance.Dispose();
            MatchController.Instance.Dispose();
            MainViewController.Instance.Dispose();
        }
        m_peer?.Stop();
        EngineLoop.Reset();
    }

    private void OnConnected() { m_events.Add("connected"); }
    private void OnDisconnected() { m_events.Add("disconnected"); }
    private void OnFail() { m_events.Add("fail"); }

    [Fact]
    public void DebugLoginAuthenticatesOverHttpThenConnectsAndLogsInOnThePickedServer()
    {
        EngineLoop.Reset();
        m_game = new GameServer(0);
        SystemHandlers.Register(m_game);
        m_game.Start();
        m_files = new FileServer(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.dataPath), "stubs/Servers/www"), 0);
        m_files.Routes.Add(LoginRoute.Create(m_game.Port));
        m_files.Start();
        GameConfig.CDN_RES_PATH = "http://127.0.0.1:" + m_files.Port + "/";
        NetSocketManager.Instance.AddEventListener(NetSocketManager.CONNECTED_FAIL, OnFail);
        new GameObject("GameStarter").AddComponent<GameStarter>();

        Login("alice");
        Pick("维护服");
        Assert.StartsWith("该服务器暂未开放", Alert());
        Pick("本地服");
        Until(() => SystemController.Instance.isInGame);
        Assert.Null(GameObject.Find("MessageBox(Clone)"));
        Assert.True(NetSocketManager.Instance.allowSendHeartMessage);

        // The heartbeat goes out after its interval and its echo gives the delay.
        float interval = NetSocketManager.HEART_BEAT_INTEVAL;
        NetSocketManager.HEART_BEAT_INTEVAL = 0.1f;
        NetSocketManager.Instance.lastHeartBeatDelay = 0;
        Until(() => NetSocketManager.Instance.lastHeartBeatDelay > 0);
        NetSocketManager.HEART_BEAT_INTEVAL = interval;

        // The server drops the connection: the alert's button goes back to the login; with the server down the
        // connect fails.
        m_game.Stop();
        Until(() => Alert() == "与服务器的连接已断开");
        Assert.False(SystemController.Instance.isInGame);
        Press(GameObject.Find("MessageBox(Clone)/p_content/btn_mb_OK"));
        Login("alice");
        Pick("本地服");
        Until(() => Alert() == "无法连接服务器，请稍后再试");
        Assert.Equal(new[] { "fail" }, m_events);
    }

    /// <summary>A frame cut in two and two frames in one read come out as the frames that were sent.</summary>
    [Fact]
    public void FramesAreSplitAndJoinedAtTheirLengthHeader()
    {
        EngineLoop.Reset();
        Socket peer = Connect();
        SendSerialBuf first = SendSerialBuf.GetOne(), second = SendSerialBuf.GetOne();
        first.beginMsg(7);
        first.pushString("split");
        first.endMsg();
        second.beginMsg(8);
        second.pushUint(42);
        second.endMsg();
        peer.Send(first.getBuf(), 0, 4, SocketFlags.None);
        Thread.Sleep(50);
        peer.Send(first.getBuf().Skip(4).Take(first.getBufSize() - 4).Concat(second.getBuf().Take(second.getBufSize())).ToArray());

        NetSocket socket = NetSocketManager.Instance.CurrentSocket;
        Wait(() => socket.MessageCount == 2);
        ReceiveSerialBuf a = socket.RecvMessage(), b = socket.RecvMessage();
        Assert.Equal(new object[] { 7u, "split", 8u, 42ul }, new object[] { a.beginMsg(), a.getString(), b.beginMsg(), b.getUint() });
    }

    /// <summary>
    /// m_* frames are read into the class of their module/method and dispatched by its name, half of the queue
    /// (at least one) per tick; a heartbeat frame is no m_* message. A message class is also made from its name.
    /// </summary>
    [Fact]
    public void HalfTheQueueIsHandledPerTickEachFrameAsItsMessageClass()
    {
        EngineLoop.Reset();
        NetSocketManager mgr = NetSocketManager.Instance;
        Socket peer = Connect();
        mgr.AddEventListener<m_hdr>("m_system_login_toc", m_received.Add);
        m_system_login_toc toc = new m_system_login_toc();
        toc.errno = 3;
        toc.strerrno.Add("金币");
        for (int i = 0; i < 7; i++)
        {
            peer.Send(Frame(toc));
        }
        Wait(() => mgr.CurrentSocket.MessageCount == 7);

        List<int> perTick = new List<int>();
        while (m_received.Count < 7)
        {
            int before = m_received.Count;
            mgr.OnTick(0f);
            perTick.Add(m_received.Count - before);
        }
        Assert.Equal(new[] { 3, 2, 1, 1 }, perTick);
        m_system_login_toc got = Assert.IsType<m_system_login_toc>(m_received[6]);
        Assert.Equal((3u, "金币"), (got.errno, got.strerrno.Single()));

        SendSerialBuf beat = SendSerialBuf.GetOne();
        beat.beginMsg(1);
        beat.endMsg();
        ReceiveSerialBuf frame = ObjectPool.GetResetObject<ReceiveSerialBuf>();
        frame.CreateFromSocketBuff(beat.getBuf(), beat.getBufSize());
        Assert.Null(mgr.ReadMessage(frame));
        Assert.IsType<m_system_auth_tos>(mgr.CreateMessage("m_system_auth_tos"));
    }

    /// <summary>A dropped connection is reported once however many ticks follow; a refused connect as CONNECTED_FAIL.</summary>
    [Fact]
    public void ADropIsReportedOnceAndARefusedConnectAsConnectFail()
    {
        EngineLoop.Reset();
        NetSocketManager mgr = NetSocketManager.Instance;
        Socket peer = Connect();
        mgr.AddEventListener(NetSocketManager.DISCONNECTED, OnDisconnected);
        mgr.AddEventListener(NetSocketManager.CONNECTED_FAIL, OnFail);
        peer.Close();
        Wait(() => !mgr.IsConnected());
        mgr.OnTick(0f);
        mgr.OnTick(0f);

        int port = ((IPEndPoint)m_peer.LocalEndpoint).Port;
        m_peer.Stop();
        mgr.ConnectSocket("127.0.0.1", port, 2000);
        Until(() => m_events.Count == 3);
        Assert.Equal(new[] { "connected", "disconnected", "fail" }, m_events);
    }

    /// <summary>The manager connected to a bare listener (the engine steps until CONNECTED); returns the server's end.</summary>
    private Socket Connect()
    {
        m_peer = new TcpListener(IPAddress.Loopback, 0);
        m_peer.Start();
        NetSocketManager.Instance.AddEventListener(NetSocketManager.CONNECTED, OnConnected);
        NetSocketManager.Instance.ConnectSocket("127.0.0.1", ((IPEndPoint)m_peer.LocalEndpoint).Port, 2000);
        Socket peer = m_peer.AcceptSocket();
        Until(() => m_events.Contains("connected"));
        return peer;
    }

    private static byte[] Frame(m_hdr msg)
    {
        ByteArray bytes = new ByteArray();
        msg.write(bytes);
        SendSerialBuf buf = SendSerialBuf.GetOne();
        buf.setMsg(bytes);
        buf.endMsg();
        return buf.getBuf().Take(buf.getBufSize()).ToArray();
    }

    /// <summary>Types the account into the debug login once it is up and presses login.</summary>
    private static void Login(string account)
    {
        GameObject view = Until(() => GameObject.Find("UIDebugLogin(Clone)"));
        EngineLoop.Step();
        PropsProxy props = view.GetComponent<PropsProxy>();
        props.GetGameObject("accountLabel").GetComponent<UIInput>().value = account;
        Press(props.GetGameObject("loginButton"));
    }

    /// <summary>Presses the server of that name in the server list once it is up.</summary>
    private static void Pick(string server)
    {
        GameObject view = Until(() => GameObject.Find("UIDebugServerSelect(Clone)"));
        Transform item = view.GetComponentsInChildren<UILabel>().First(l => l.text == server).transform.parent;
        Press(item.GetComponent<PropsProxy>().GetGameObject("btn_select"));
    }

    private static string Alert()
    {
        GameObject text = GameObject.Find("MessageBox(Clone)/p_content/l_message_text");
        return text == null || !text.activeInHierarchy ? null : text.GetComponent<UILabel>().text;
    }

    private static void Press(GameObject button)
    {
        UICamera.Notify(button, "OnPress", true);
        UICamera.Notify(button, "OnPress", false);
    }

    /// <summary>Waits, without frames (no tick takes the socket's queue), until done (5 s at most).</summary>
    private static void Wait(Func<bool> done)
    {
        Assert.True(SpinWait.SpinUntil(done, 5000), "timed out");
    }

    /// <summary>Steps the engine until done gives something (20 s at most).</summary>
    private static T Until<T>(Func<T> done)
    {
        Stopwatch clock = Stopwatch.StartNew();
        T result;
        while ((result = done()) == null || result.Equals(false))
        {
            Assert.True(clock.Elapsed.TotalSeconds < 20, "timed out");
            EngineLoop.Step();
            Thread.Sleep(1);
        }
        return result;
    }
}
