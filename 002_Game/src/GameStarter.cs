/*
 * Unity behaviour that boots the Lua side of the game and drives it each frame. Start adds a
 * LuaManager to this object, runs main.lua and calls main.InitGame. Update then ticks TimerHeap
 * and calls main.Update, while FixedUpdate calls an optional Lua callback. Quitting and destroying
 * both disconnect the network socket.
 */
using Engine;
using LuaInterface;
using System;
using UnityEngine;

public class GameStarter : SingletonMonoBehaviour<GameStarter>
{

    public PrepareAssetsLoaderMgr prepareAssetsLoaderMgr;
    public LuaFramework.LuaManager singleLuaManager;
    public bool enterGameAssetsLoaded;

    /// <summary>
    /// Static, so a callback set by SetLuaUpdCallBack outlives any one instance; while it is null,
    /// FixedUpdate skips it.
    /// </summary>
    private static LuaFunction m_LuaUpdCallBack = null;

    private bool showLog;
    private Vector2 scrollViewPos = Vector2.zero;

    private void Start()
    {
        GameConfig.AddSchedule(GameDefine.SC_LOAD_LOCAL_BUNDLE_VERSION);

        try
        {
            gameObject.AddComponent<LuaFramework.LuaManager>();
            singleLuaManager = LuaFramework.LuaManager.Instance;
            var tstart = Time.realtimeSinceStartup;
            singleLuaManager.DoFile("com/game/main.lua");
            Debug.Log("DoFile main 用时 "+(Time.realtimeSinceStartup -tstart));
            // Any exception from loading or init is only logged, so Start itself does not throw.
            singleLuaManager.CallFunction("main.InitGame");
        }
        catch (Exception e)
        {
            Extensions.LogError(e.Message + "\n" + e.StackTrace);
        }
    }

    public static void SetLuaUpdCallBack(LuaFunction fn)
    {
        m_LuaUpdCallBack = fn;
    }

    private void Update()
    {
        // Timers fire before the Lua frame update within each frame.
        TimerHeap.Tick();
        singleLuaManager.CallFunction("main.Update");
    }

    private void FixedUpdate()
    {
        if (null != m_LuaUpdCallBack)
        {
            // Inside FixedUpdate, Unity's Time.deltaTime returns the fixed timestep, so the
            // callback receives that step.
            m_LuaUpdCallBack.Call(Time.deltaTime);
        }
    }

    private void OnApplicationQuit()
    {
        singleLuaManager.CallFunction("main.OnApplicationQuit");
        UnityEngine.Debug.Log("你主动退出了游戏");
        NetSocketManager.Instance.Disconnect();
    }

    void OnDestroy()
    {
        NetSocketManager.Instance.Disconnect();
    }


    public static HttpLoginRequestV2 m_http_login_request = null;
}
