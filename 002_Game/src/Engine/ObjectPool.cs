/*
 * Caches reusable IPoolObject instances in one stack per runtime type, shared by all callers
 * behind a lock on the dictionary. GetResetObject pops a cached instance or creates one, and
 * DisposeObject pushes an instance back under its own type.
 */
using System;
using System.Collections.Generic;

namespace Engine
{
    /// <summary>
    /// 按类型缓存可复用的对象。网络线程和主线程都会用到，所以加锁。
    /// </summary>
    public static class ObjectPool
    {
        private static readonly Dictionary<Type, Stack<IPoolObject>> s_pools = new Dictionary<Type, Stack<IPoolObject>>();

        /// <summary>取一个缓存的对象（没有就新建），Reset 后返回。</summary>
        public static T GetResetObject<T>() where T : class, IPoolObject, new()
        {
            T obj = null;
            // Only the dictionary lookup and pop run under the lock; creating and resetting happen
            // outside it.
            lock (s_pools)
            {
                Stack<IPoolObject> pool;
                if (s_pools.TryGetValue(typeof(T), out pool) && pool.Count > 0)
                {
                    obj = (T)pool.Pop();
                }
            }
            if (obj == null)
            {
                obj = new T();
            }
            // Reset runs on fresh and reused objects alike, so callers always get a reset
            // instance.
            obj.Reset();
            return obj;
        }

        /// <summary>放回缓存；之后调用方不能再使用它。</summary>
        public static void DisposeObject(IPoolObject obj)
        {
            lock (s_pools)
            {
                Stack<IPoolObject> pool;
                // The key is the runtime type, so a derived object comes back only through
                // GetResetObject of that derived type. A null obj throws here, and pushing the
                // same object twice lets two later gets return it.
                if (!s_pools.TryGetValue(obj.GetType(), out pool))
                {
                    pool = new Stack<IPoolObject>();
                    s_pools[obj.GetType()] = pool;
                }
                pool.Push(obj);
            }
        }
    }
}
