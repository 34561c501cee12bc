/*
 * Timers wait in a priority queue ordered by (due millisecond, id), so timers due at the same
 * moment fire in creation order. A separate set of live ids decides whether a dequeued timer still
 * runs. DelTimer only removes the id, and Tick discards the stale queue entry when it reaches the
 * head. Add assigns each timer its id and due time, and Tick fires every entry whose due time has
 * passed.
 */
using System;
using System.Collections.Generic;
using com.engine.utils.timer;
using UnityEngine;

/// <summary>
/// 毫秒定时器堆，按到期时间排序；GameStarter 每帧调用 Tick 触发到期的定时器。
/// 时间取引擎的 Time.realtimeSinceStartup。start 毫秒后第一次触发，之后每 interval 毫秒一次（interval 为 0 只触发一次）。
/// </summary>
public static class TimerHeap
{
    private static readonly PriorityQueue<AbsTimerData, (ulong, uint)> s_queue = new PriorityQueue<AbsTimerData, (ulong, uint)>();
    private static readonly HashSet<uint> s_live = new HashSet<uint>();
    private static uint s_lastId;

    public static uint AddTimer(uint start, int interval, Action handler)
    {
        return Add(new TimerData { Action = handler }, start, interval);
    }

    public static uint AddTimer<T>(uint start, int interval, Action<T> handler, T arg1)
    {
        return Add(new TimerData<T> { Action = handler, Arg1 = arg1 }, start, interval);
    }

    public static uint AddTimer<T, U>(uint start, int interval, Action<T, U> handler, T arg1, U arg2)
    {
        return Add(new TimerData<T, U> { Action = handler, Arg1 = arg1, Arg2 = arg2 }, start, interval);
    }

    public static uint AddTimer<T, U, V>(uint start, int interval, Action<T, U, V> handler, T arg1, U arg2, V arg3)
    {
        return Add(new TimerData<T, U, V> { Action = handler, Arg1 = arg1, Arg2 = arg2, Arg3 = arg3 }, start, interval);
    }

    public static void DelTimer(uint id)
    {
        s_live.Remove(id);
    }

    public static void Tick()
    {
        ulong now = Now();
        AbsTimerData timer;
        (ulong, uint) key;
        while (s_queue.TryPeek(out timer, out key) && key.Item1 <= now)
        {
            s_queue.Dequeue();
            // Cancelled timers are dropped here. Ids only grow, so a deleted id is never added
            // back to the live set.
            if (!s_live.Contains(timer.NTimerId))
            {
                continue;
            }
            if (timer.NInterval > 0)
            {
                // The next due time counts from the last due time, not from now. With due 1000,
                // interval 100 and a Tick at 1350, this loop fires the timer four times and leaves
                // the next due time at 1400.
                timer.UnNextTick += (ulong)timer.NInterval;
                s_queue.Enqueue(timer, (timer.UnNextTick, timer.NTimerId));
            }
            else
            {
                s_live.Remove(timer.NTimerId);
            }
            // The action runs after the timer is rescheduled or retired, so a handler that calls
            // DelTimer on its own id stops a repeating timer.
            timer.DoAction();
        }
    }

    private static uint Add(AbsTimerData timer, uint start, int interval)
    {
        timer.NTimerId = ++s_lastId;
        timer.NInterval = interval;
        timer.UnNextTick = Now() + start;
        s_live.Add(timer.NTimerId);
        s_queue.Enqueue(timer, (timer.UnNextTick, timer.NTimerId));
        return timer.NTimerId;
    }

    private static ulong Now()
    {
        // Seconds since startup, as a float, truncated to whole milliseconds.
        return (ulong)(Time.realtimeSinceStartup * 1000);
    }
}
