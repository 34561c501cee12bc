/*
 * Keeps a list of ITick objects and passes the frame time to each of them from Tick. AddTick
 * creates a GlobalTimer object first if none exists.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// 每帧调用已注册对象的 OnTick(dt)，dt 为引擎的 Time.deltaTime（秒），由 GlobalTimer 的 Update 驱动
    /// （第一次 AddTick 时创建 GlobalTimer）。OnTick 中可以增删：新加的下一帧开始，移除的本帧不再调用。
    /// </summary>
    public class TickManager : Singleton<TickManager>
    {
        private readonly List<ITick> m_ticks = new List<ITick>();

        public void AddTick(ITick tick)
        {
            if (!GlobalTimer.Instance)
            {
                new GameObject("GlobalTimer").AddComponent<GlobalTimer>();
            }
            // A tick added twice is still called only once per frame.
            if (!m_ticks.Contains(tick))
            {
                m_ticks.Add(tick);
            }
        }

        public void RemoveTick(ITick tick)
        {
            m_ticks.Remove(tick);
        }

        public void Tick(float dt)
        {
            // Looping over a copy lets OnTick add or remove ticks without breaking the loop, and
            // the Contains check skips any removed earlier in the same pass.
            foreach (ITick tick in m_ticks.ToArray())
            {
                if (m_ticks.Contains(tick))
                {
                    tick.OnTick(dt);
                }
            }
        }
    }
}
