/*
 * Defers callbacks by at least one frame. CallLater stamps each call with the current frame and
 * registers with TickManager. Each tick then runs the calls stamped in earlier frames, and the
 * object unregisters once none are left.
 */
using System;
using System.Collections.Generic;
using Engine;
using UnityEngine;

/// <summary>
/// 把回调推迟到下一帧执行（例如等本帧的界面都建好后再刷新）。回调中再 CallLater 的会再推迟一帧。
/// </summary>
public class DelayUpdate : ITick
{
    private struct Call
    {
        public int frame;
        public Action<object[]> callback;
        public object[] args;
    }

    private readonly List<Call> m_calls = new List<Call>();

    public void CallLater(Action<object[]> callback, params object[] args)
    {
        m_calls.Add(new Call { frame = Time.frameCount, callback = callback, args = args });
        TickManager.Instance.AddTick(this);
    }

    public void OnTick(float dt)
    {
        int frame = Time.frameCount;
        // Due calls are taken out of the list before any of them runs. A CallLater made inside a
        // callback is stamped with this frame, so it waits for a later tick.
        List<Call> due = m_calls.FindAll(c => c.frame < frame);
        m_calls.RemoveAll(c => c.frame < frame);
        if (m_calls.Count == 0)
        {
            TickManager.Instance.RemoveTick(this);
        }
        foreach (Call call in due)
        {
            call.callback(call.args);
        }
    }
}
