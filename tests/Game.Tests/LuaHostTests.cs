/*
 * Boots GameStarter on a fresh engine and runs Lua chunks in the game's Lua state to check the
 * bridge between Lua and C#. Boot resets EngineLoop and steps once, so every test starts from its
 * own GameStarter. Lua compiles a chunk with Lua's load and calls the result, passing the extra
 * arguments to the chunk as its `...`. The tests cover the frame callback, state kept in Lua
 * tables, delegates built from Lua functions, wraps registered on first use, C# exceptions turned
 * into Lua errors, function identity and Lua listeners on EventDispatcher.
 */
using System;
using System.Collections.Generic;
using Engine;
using Game;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

public class LuaHostTests
{
    /// <summary>GameStarter's first frame: LuaManager added, main.lua run, main.InitGame called.</summary>
    private static GameStarter Boot()
    {
        // Reset first so objects and timers from an earlier test don't carry over into this boot.
        EngineLoop.Reset();
        GameStarter starter = new GameObject("GameStarter").AddComponent<GameStarter>();
        EngineLoop.Step();
        return starter;
    }

    /// <summary>Runs a chunk in the game's Lua state through Lua's own load.</summary>
    private static object[] Lua(string chunk, params object[] args)
    {
        // load compiles the chunk without running it, and [0] is the compiled function; a chunk
        // that fails to compile gives nil there, so the cast yields null and the call then fails.
        return ((LuaFunction)LuaManager.Instance.CallFunction("load", chunk)[0]).Call(args);
    }

    [Fact]
    public void GameStarterRunsMainLuaWhichDrivesTheLoadAndTheFrameCallback()
    {
        GameStarter starter = Boot();
        PrepareAssetsLoaderMgr loader = starter.prepareAssetsLoaderMgr;
        Assert.Same(starter.GetComponent<PrepareAssetsLoaderMgr>(), loader);
        Assert.NotNull(loader.assetsComplete);

        // Steps until the enter-game assets are loaded, stopping after 100 steps so that a stalled
        // load fails the assert below instead of looping forever.
        for (int i = 0; i < 100 && !starter.enterGameAssetsLoaded; i++)
        {
            EngineLoop.Step();
        }
        Assert.True(starter.enterGameAssetsLoaded);
        Assert.False(loader.isLoadEnterGameAsset);
        // Global.ThreadInit parsed f_errno when the config tables were in.
        Assert.Equal("金币不足", Errors.GetError(3, new List<string> { "金币" }));

        // The callback is registered from Lua; the next step must call it with the frame's delta.
        Lua("frames = 0 GameStarter.SetLuaUpdCallBack(function(dt) frames = frames + 1 last = dt end)");
        EngineLoop.Step();
        // Lua numbers come back as double, so the delta is compared against fixedDeltaTime cast to
        // double.
        Assert.Equal(new object[] { true, (double)Time.fixedDeltaTime }, Lua("return frames > 0, last"));
        // Clears the callback so that later steps don't call into this Lua state.
        GameStarter.SetLuaUpdCallBack(null);
    }

    [Fact]
    public void SystemControllerKeepsItsStateInLua()
    {
        Boot();
        SystemController sc = SystemController.Instance;
        Assert.False(sc.isInGame);
        Assert.Null(sc.authResultData);

        LuaTable data = (LuaTable)Lua("return { token = 'abc' }")[0];
        sc.authResultData = data;
        // The setter stores the Lua table and the getter returns an equal one, whose fields can be
        // indexed from C#.
        Assert.Equal(data, sc.authResultData);
        Assert.Equal("abc", sc.authResultData["token"]);

        HttpLoginRequest request = new GameObject("login").AddComponent<HttpLoginRequest>();
        sc.au = request;
        Assert.Same(request, sc.au);

        // Calling a Lua function that doesn't exist returns null instead of throwing.
        Assert.Null(LuaManager.Instance.CallFunction("main.NoSuchFunction"));
    }

    [Fact]
    public void DelegateConstructorsBindTheSelfTable()
    {
        Boot();
        // Given a function and a table, EventCallback binds the table as self, so counter:Add
        // updates counter; a non-function first argument is a Lua error, which pcall turns into
        // err.
        object[] r = Lua(@"
            local counter = { n = 0 }
            function counter:Add() self.n = self.n + 1 end
            local ok, err = pcall(Engine.EventCallback, 42)
            return Engine.EventCallback(counter.Add, counter), Engine.EventCallback(function() counter.n = counter.n + 10 end), counter, err");
        ((EventCallback)r[0])();
        ((EventCallback)r[1])();
        // 11 is 1 from Add plus 10 from the closure; the Lua number comes back as a double.
        Assert.Equal(11.0, ((LuaTable)r[2])["n"]);
        Assert.Contains("bad argument #1 (function expected", (string)r[3]);
    }

    [Fact]
    public void APreloadedWrapIsRegisteredOnFirstUse()
    {
        Boot();
        // rawget bypasses the metatable, so nil shows that Rigidbody is not yet registered in the
        // Lua state.
        Assert.Equal(true, Lua("return rawget(UnityEngine, 'Rigidbody') == nil")[0]);
        Rigidbody body = new GameObject("body").AddComponent<Rigidbody>();
        // Passing a Rigidbody into Lua registers its wrap; the value's metatable is then the same
        // table as UnityEngine.Rigidbody and as the result of require.
        object[] r = Lua(@"
            local cls = getmetatable(...)
            return cls == UnityEngine.Rigidbody, require('UnityEngine.Rigidbody') == cls, (...).gameObject.name", body);
        Assert.Equal(new object[] { true, true, "body" }, r);

        // A second Boot gives a fresh state, in which BoxCollider, never touched before, is
        // registered by require.
        Boot();
        Assert.Equal(new object[] { true, true }, Lua(@"
            local before = rawget(UnityEngine, 'BoxCollider')
            return before == nil, require('UnityEngine.BoxCollider') == UnityEngine.BoxCollider"));
    }

    [Fact]
    public void ACSharpErrorIsALuaErrorAndTheStateGoesOn()
    {
        Boot();
        // Each failing call runs under pcall, so a, b and c are all false and e1, e2 and e3 hold
        // the C# errors as Lua error messages.
        object[] r = Lua(@"
            PF = game.modules.battle.pathFinding.DirVecPathFindUtil
            PF.InitStaticParaNum(99, 0.5)
            local a, e1 = pcall(Logger.Log)
            local b, e2 = pcall(PF.GetPara, 98)
            local c, e3 = pcall(System.Uri.New, 'no uri')
            return a or b or c, e1, e2, e3");
        Assert.Equal(false, r[0]);
        Assert.Contains("no overload for method takes '0' arguments", (string)r[1]);
        Assert.Contains("The given key '98' was not present", (string)r[2]);
        Assert.Contains("URI", (string)r[3]);

        LuaException thrown = Assert.Throws<LuaException>(() => Lua("local x = 1\nPF.Instance = x"));
        Assert.Contains(":2: property 'Instance' is read-only", thrown.Message);
        // After these errors the state still works: the value set for 99 is still 0.5.
        Assert.Equal(new object[] { 0.5 }, Lua("return PF.GetPara(99)"));
    }

    [Fact]
    public void TheSameLuaFunctionIsEqualAcrossCalls()
    {
        Boot();
        // The returned function gives the same global on every call, so the two C# objects for it
        // must be equal and have the same hash code.
        LuaFunction get = (LuaFunction)Lua("return function() return Global.ThreadInit end")[0];
        object first = get.Call()[0], second = get.Call()[0];
        Assert.Equal(first, second);
        Assert.Equal(first.GetHashCode(), second.GetHashCode());
        Assert.NotEqual(first, Lua("return main.InitGame")[0]);
    }

    [Fact]
    public void EventDispatcherCallsAndRemovesALuaListener()
    {
        Boot();
        // onHit is added twice, yet one dispatch counts only 1, so the second add of the same
        // function does not make a second listener.
        object[] r = Lua(@"
            local d, hits = Engine.EventDispatcher.New(), { n = 0 }
            function onHit() hits.n = hits.n + 1 end
            d:AddEventListener('hit', onHit)
            d:AddEventListener('hit', onHit)
            return d, hits");
        EventDispatcher d = (EventDispatcher)r[0];
        d.Dispatch("hit");
        Assert.Equal(1.0, ((LuaTable)r[1])["n"]);

        // The dispatcher comes in as `...`, and onHit is still reachable as a global from the
        // earlier chunk.
        Lua("local d = ... d:RemoveEventListener('hit', onHit)", d);
        // A single removal leaves no listener, which matches the single registration above.
        Assert.False(d.HasEventListener("hit"));
        d.Dispatch("hit");
        Assert.Equal(1.0, ((LuaTable)r[1])["n"]);
    }

    [Fact]
    public void AShortWrapReachesMembersByReflection()
    {
        Boot();
        object[] r = Lua(@"
            local go = UnityEngine.GameObject('probe')
            go.name = 'renamed'
            local t = go.transform
            Logger.enableWarnLog = true
            return go, t.position == t.position, tostring(go), t.gameObject == go, Logger.enableWarnLog");
        GameObject go = (GameObject)r[0];
        Assert.Equal("renamed", go.name);
        // r[1..] skips the GameObject and compares the position equality, the tostring result, the
        // gameObject link and the static flag.
        Assert.Equal(new object[] { true, go.ToString(), true, true }, r[1..]);
        Assert.True(global::Logger.enableWarnLog);
        // The flag is static, so it is set back to false to keep other tests unaffected.
        global::Logger.enableWarnLog = false;
    }
}
