/*
 * Schedules one-shot callbacks by millisecond delay in separate numbered groups, each keeping its
 * own timer list and id counter. A group registers itself with TickManager when a timer is added
 * and unregisters once its list is empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// 毫秒定时器，按引擎的 Time.time 计时，有定时器时经 TickManager 每帧检查。get(index) 取第 index 组，各组的 id 独立。
    /// </summary>
    public class TimerManager : ITick
    {
        private class Timer
        {
            public int id;
            public float due;
            public Action<uint> callback;
        }

        private static readonly Dictionary<int, TimerManager> s_managers = new Dictionary<int, TimerManager>();

        private readonly List<Timer> m_timers = new List<Timer>();
        private int m_lastId;

        public static TimerManager get(int index = 0)
        {
            TimerManager manager;
            if (!s_managers.TryGetValue(index, out manager))
            {
                manager = new TimerManager();
                s_managers[index] = manager;
            }
            return manager;
        }

        /// <summary>delay 毫秒后调用一次 callback(id)；返回的 id 可交给 clearTimer 取消。</summary>
        public int setTimeout(Action<uint> callback, int delay)
        {
            // With Time.time at 10 and a delay of 1500, due is 11.5; ids start at 1 in each group.
            m_timers.Add(new Timer { id = ++m_lastId, due = Time.time + delay / 1000f, callback = callback });
            TickManager.Instance.AddTick(this);
            return m_lastId;
        }

        public void clearTimer(int id)
        {
            // An unknown or already fired id removes nothing.
            m_timers.RemoveAll(t => t.id == id);
        }

        /// <summary>按到期先后触发；本次触发中新加的定时器最早下一帧才触发。</summary>
        public void OnTick(float dt)
        {
            float now = Time.time;
            // Timers added by callbacks get ids above lastId, so this pass skips them.
            int lastId = m_lastId;
            while (true)
            {
                Timer next = null;
                foreach (Timer t in m_timers)
                {
                    // The strict comparison sends equal due times to the earlier timer in the
                    // list.
                    if (t.due <= now && t.id <= lastId && (next == null || t.due < next.due))
                    {
                        next = t;
                    }
                }
                if (next == null)
                {
                    break;
                }
                // The timer leaves the list before its callback runs, so it cannot fire twice,
                // even if the callback clears it.
                m_timers.Remove(next);
                next.callback((uint)next.id);
            }
            // The next setTimeout adds the group back to TickManager.
            if (m_timers.Count == 0)
            {
                TickManager.Instance.RemoveTick(this);
            }
        }
    }
}
