/*
 * Exercises the engine layer without a server: a protocol message written and read back through
 * ByteArray, every value type pushed through SendSerialBuf and read back with ReceiveSerialBuf,
 * refused receive frames, the static GameDispatcher and a local EventDispatcher, timers driven by
 * EngineLoop, and GameVersion parsing and ordering. GameDispatcher, TimerHeap and TimerManager are
 * static and shared with other tests, so each test removes what it adds. The timer test needs
 * EngineLoop.Reset first and a TimerTicker component, whose Update is the only thing here that
 * calls TimerHeap.Tick on each engine step.
 */
using System;
using System.Collections.Generic;
using Engine;
using Game;
using UnityEngine;
using Xunit;

public class EngineLayerTests
{
    [Fact]
    public void ProtocolMessageRoundTripsThroughItsHeader()
    {
        // Only name and seq are set here, so the module 2 and method 3 checked after the read come
        // from the message class and its header, not from this test.
        var sent = new m_role_rename_tos { name = "龙骑士", seq = 7 };
        var buf = new ByteArray();
        sent.write(buf);

        var got = new m_role_rename_tos();
        // write leaves Postion at the end of the data, so the read has to start again from 0.
        buf.Postion = 0;
        got.read(buf);

        Assert.Equal((byte)2, got.module);
        Assert.Equal((byte)3, got.method);
        Assert.Equal((ushort)7, got.seq);
        Assert.Equal("龙骑士", got.name);
        // Postion equal to Length shows the read took exactly the bytes that were written, with
        // nothing left over and nothing missing.
        Assert.Equal(buf.Length, buf.Postion);
    }

    [Fact]
    public void ReadingPastAShortBufferThrows()
    {
        var buf = new ByteArray();
        // Only a bare header is written, so the name and later fields lie past the end and the
        // read must throw.
        new m_hdr().write(buf);
        buf.Postion = 0;
        var msg = new m_role_rename_tos();
        Assert.ThrowsAny<Exception>(() => msg.read(buf));
    }

    [Fact]
    public void SerialBufCarriesEveryValueType()
    {
        var send = new SendSerialBuf();
        // 300 is the message id that recv.beginMsg must hand back.
        send.beginMsg(300);
        send.pushBool(true);
        // 123456789012 is above 2^32, so this checks that pushUint and getUint carry a full 64-bit
        // value.
        send.pushUint(123456789012UL);
        send.pushInt(-70000);
        send.pushString("hello 你好");
        // The arrays go in as ulong and long lists but come out as uint and int lists, so the
        // values are kept in 32-bit range; 70000 is still above 16 bits.
        send.pushUintArray(new List<ulong> { 1, 200, 70000 });
        send.pushIntArray(new List<long> { -1, 0, 99999 });
        // The empty string in the middle checks that a zero-length element keeps the elements
        // after it in place.
        send.pushStringArray(new List<string> { "a", "", "c" });
        send.endMsg();

        var recv = new ReceiveSerialBuf();
        Assert.True(recv.CreateFromSocketBuff(send.getBuf(), send.getBufSize()));
        Assert.Equal(300u, recv.beginMsg());
        Assert.True(recv.getBool());
        Assert.Equal(123456789012UL, recv.getUint());
        Assert.Equal(-70000L, recv.getInt());
        Assert.Equal("hello 你好", recv.getString());
        Assert.Equal(new List<uint> { 1, 200, 70000 }, recv.getUintArray());
        Assert.Equal(new List<int> { -1, 0, 99999 }, recv.getIntArray());
        Assert.Equal(new List<string> { "a", "", "c" }, recv.getStringArray());
    }

    [Fact]
    public void ReceiveBufRefusesAMissingOrOversizedFrame()
    {
        var recv = new ReceiveSerialBuf();
        // A null buffer, a 4096-byte frame and a size of 0 are each refused with false rather than
        // an exception.
        Assert.False(recv.CreateFromSocketBuff(null, 4));
        Assert.False(recv.CreateFromSocketBuff(new byte[4096], 4096));
        Assert.False(recv.CreateFromSocketBuff(new byte[4], 0));
    }

    [Fact]
    public void DispatcherAddsDispatchesAndRemoves()
    {
        var got = new List<int>();
        EventCallback<int> listener = v => got.Add(v);
        // GameDispatcher is static, so the listener is removed before the test ends; the dispatch
        // of 6 after removal must not reach it, leaving only 5.
        GameDispatcher.AddEventListener("TEST_EVT", listener);
        GameDispatcher.Dispatch("TEST_EVT", 5);
        GameDispatcher.RemoveEventListener("TEST_EVT", listener);
        GameDispatcher.Dispatch("TEST_EVT", 6);
        Assert.Equal(new List<int> { 5 }, got);

        // A fresh dispatcher reports no listeners, and dispatching an event nobody listens to must
        // not throw.
        var local = new EventDispatcher();
        Assert.False(local.HasEventListener("NOBODY"));
        local.Dispatch("NOBODY");
    }

    [Fact]
    public void TimersFireOnTheEngineClock()
    {
        // Reset first so the timers are scheduled against a fresh engine clock.
        EngineLoop.Reset();
        int heapFired = 0;
        uint heapId = TimerHeap.AddTimer(100, 0, () => heapFired++);
        int managerFired = 0;
        // This 1000 timer is cleared before any step, so its +100 never lands; managerFired can
        // only reach 1 through the 200 timer.
        int cancelled = TimerManager.get().setTimeout(id => managerFired += 100, 1000);
        TimerManager.get().setTimeout(id => managerFired++, 200);
        TimerManager.get().clearTimer(cancelled);

        // TimerHeap only advances through this component's Update, so it must exist before the
        // engine steps.
        var driver = new GameObject("timers").AddComponent<TimerTicker>();
        // One step is not enough for either delay, so nothing has fired yet.
        EngineLoop.Step();
        Assert.Equal(0, heapFired);
        Assert.Equal(0, managerFired);
        // After 60 more steps the heap timer and the 200 timer have each fired exactly once, and
        // the cleared one not at all.
        EngineLoop.Run(60);
        Assert.Equal(1, heapFired);
        Assert.Equal(1, managerFired);
        // TimerHeap is static, so the timer is deleted to keep it from firing in later tests.
        TimerHeap.DelTimer(heapId);
    }

    [Fact]
    public void GameVersionOrdersBySegments()
    {
        // Segments compare as numbers: 3 is less than 10, although "3" sorts after "10" as text.
        Assert.True(GameVersion.Create("2.0.3.1") < GameVersion.Create("2.0.10.0"));
        Assert.True(GameVersion.Create("2.1") > GameVersion.Create("2.0.9.9"));
        // A version one segment shorter is not less than the same version with a trailing .0.
        Assert.False(GameVersion.Create("2.0.3") < GameVersion.Create("2.0.3.0"));
        Assert.True(GameVersion.Create("0.0.0.0").IsZero());
        // Surrounding spaces are trimmed before parsing.
        Assert.Equal("1.2.3.4", GameVersion.Create(" 1.2.3.4 ").ToString());
        // A non-numeric segment and an empty string both throw FormatException.
        Assert.Throws<FormatException>(() => GameVersion.Create("1.x.3"));
        Assert.Throws<FormatException>(() => GameVersion.Create(""));
    }
}

/// <summary>Drives TimerHeap each frame as GameStarter.Update does.</summary>
public class TimerTicker : MonoBehaviour
{
    /// <summary>
    /// Each engine step calls Update on this component, so TimerHeap moves forward in time with
    /// EngineLoop.Step and EngineLoop.Run.
    /// </summary>
    void Update()
    {
        TimerHeap.Tick();
    }
}
