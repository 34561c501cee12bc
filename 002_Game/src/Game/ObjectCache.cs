using System.Collections.Generic;

namespace Game
{
    /// <summary>
    /// 对象缓存类
    /// </summary>
    public class ObjectCache
    {
        private static ObjectCache m_uniqueInstance;
        
        /// <summary>
        /// 缓存的Dictionary对象
        /// </summary>
        private Dictionary<string, object> m_dictCache;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ObjectCache()
        {
            m_dictCache = new Dictionary<string, object>();
        }

        /// <summary>
        /// Created on first access. The public constructor still allows separate caches.
        /// </summary>
        public static ObjectCache Instance
        {
            get
            {
                if (m_uniqueInstance == null)
                {
                    m_uniqueInstance = new ObjectCache();
                }
                return m_uniqueInstance;
            }
        }

        /// <summary>
        /// 缓存一个Object
        /// </summary>
        /// <param name="name"> 被缓存对象的name </param>
        /// <param name="o"> 被缓存的对象 Object </param>
        public void setObject(string name, object o)
        {
            // Replaces any object already stored under the same name. A null name throws
            // ArgumentNullException.
            m_dictCache[name] = o;
        }

        /// <summary>
        /// 获取一个被缓存的Object
        /// </summary>
        /// <param name="name"> 被缓存对象的name </param>
        /// <returns> 被缓存的对象 Object </returns>
        public object getObject(string name)
        {
            // Throws KeyNotFoundException when nothing is stored under name, unlike removeObject,
            // which ignores unknown names.
            return m_dictCache[name];
        }

        /// <summary>
        /// 删除一个被缓存的Object
        /// </summary>
        /// <param name="name"> 被缓存对象的name </param>
        public void removeObject(string name)
        {
            if (m_dictCache.ContainsKey(name))
            {
                m_dictCache.Remove(name);
            }
        }

    }
}
