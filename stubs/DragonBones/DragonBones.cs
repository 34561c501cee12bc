// Stand-in for the DragonBones runtime: pooled base objects, texture atlas and texture data, and the world clock.
using System;
using System.Collections.Generic;

namespace DragonBones
{
    /// <summary>
    /// Pooled object: BorrowObject reuses a returned object of the same type or makes a new one;
    /// ReturnToPool clears it and keeps it for the next borrow.
    /// </summary>
    public abstract class BaseObject
    {
        private static readonly Dictionary<Type, Stack<BaseObject>> _pools = new Dictionary<Type, Stack<BaseObject>>();

        public static T BorrowObject<T>() where T : BaseObject, new()
        {
            Stack<BaseObject> pool;
            return _pools.TryGetValue(typeof(T), out pool) && pool.Count > 0 ? (T)pool.Pop() : new T();
        }

        public void ReturnToPool()
        {
            _onClear();
            Stack<BaseObject> pool;
            if (!_pools.TryGetValue(GetType(), out pool))
            {
                _pools[GetType()] = pool = new Stack<BaseObject>();
            }
            pool.Push(this);
        }

        protected virtual void _onClear()
        {
        }
    }

    public abstract class TextureAtlasData : BaseObject
    {
        public abstract TextureData GenerateTextureData();
    }

    public abstract class TextureData : BaseObject
    {
    }

    public class WorldClock
    {
    }
}
