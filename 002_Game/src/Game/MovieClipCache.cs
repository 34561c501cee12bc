/*
 * Static caches of sprites and parsed frame data, keyed by a movie clip's path and shared by every
 * MovieClip, so later clips reuse a path's results. Each table is created on its first add.
 */
using UnityEngine;  
using System.Collections.Generic; 
namespace Game
{
    class MovieClipCache
    {
        /// <summary>
        /// 影片剪辑 图片缓存
        /// </summary>
        private static Dictionary<string, List<Sprite>> m_spriteCache;
        private static Dictionary<string, List<FrameData>> m_frameDataCache;

        /// <summary>
        /// 获取缓存
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static List<Sprite> getSpriteList(string path)
        {
            if (null == m_spriteCache)
            {
                return null;
            }
            if (m_spriteCache.ContainsKey(path))
            {
                return m_spriteCache[path];
            }
            return null;
        }

        /// <summary>
        /// Guards on the sprite table and then indexes the frame table directly, so call it only
        /// after getSpriteList has returned a list for the same path.
        /// </summary>
        public static List<FrameData> getFrameDataList(string path)
        {
            if (null == m_spriteCache)
            {
                return null;
            }
            return m_frameDataCache[path];
        }

        /// <summary>
        /// 添加至缓存
        /// </summary>
        /// <param name="path"></param>
        /// <param name="spriteList"></param>
        public static void addSpriteList(string path, List<Sprite> spriteList)
        {
            if (null == m_spriteCache)
            {
                m_spriteCache = new Dictionary<string, List<Sprite>>();
            }
            // Adding a path that is already present replaces its entry.
            m_spriteCache[path] = spriteList;
        }
        /// <summary>
        /// 添加至缓存
        /// </summary>
        /// <param name="path"></param>
        /// <param name="frameDataList"></param>
        public static void addFrameDataList(string path, List<FrameData> frameDataList)
        {
            if (null == m_frameDataCache)
            {
                m_frameDataCache = new Dictionary<string, List<FrameData>>();
            }
            // Same replace-on-add rule as the sprite table.
            m_frameDataCache[path] = frameDataList;
        }
    }
}
