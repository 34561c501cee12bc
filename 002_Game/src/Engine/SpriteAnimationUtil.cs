/*
 * Hands out frame-by-frame sprite animations from pools kept per animation name. GetSpriteAnim
 * reuses a pooled instance at once, or downloads the animation bundle and builds a new one; either
 * way it delivers the instance through the callback, so the caller may receive it on a later
 * frame. Dispose deactivates an instance, parks it under the persistent root made by Init, and
 * returns it to the pool named by its animName. The build path sets that name before handing the
 * instance out.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

namespace Engine
{
	/// <summary>
	/// 序列帧动画 使用工具类
	/// 调用示例：
	///
	/// UI2DSpriteAnimation anim = null;
	/// SpriteAnimationUtil.GetSpriteAnim("HupoAnim", "hupo",30, delegate(UI2DSpriteAnimation a)
	/// {
	///
	///     anim = a;//设置播放
	///     anim.Play();
	///    
	/// });
	/// 说明 ：
	/// 1、异步获取
	/// 2、用完释放 调用SpriteAnimationUtil.Dispose(anim);
	/// </summary>
	public class SpriteAnimationUtil
	{
		/// <summary>
		/// 动画资源缓冲池
		/// k:动画名
		/// v:缓冲池
		/// </summary>
		private static readonly Dictionary<string, List<UI2DSpriteAnimation>> pools = new Dictionary<string, List<UI2DSpriteAnimation>>();

        /// <summary>
        /// Parent for pooled instances; it and its children are kept across scene loads.
        /// </summary>
        private static Transform root;

        public static void Init()
        {
            if(null == root)
            {
                root = new GameObject("SpriteAnimationPool").transform;
                Object.DontDestroyOnLoad(root.gameObject);
            }
        }

        /// <summary>
        /// 获取缓冲池
        /// </summary>
        /// <returns>The pool.</returns>
        /// <param name="animName">Anim name.</param>
        private static List<UI2DSpriteAnimation> GetPool(string animName)
        {
            // Creates an empty pool on first use, so callers never get null.
            List<UI2DSpriteAnimation> pool;
            if (!pools.ContainsKey(animName))
            {
                pool = new List<UI2DSpriteAnimation>();
                pools[animName] = pool;
            }
            else
            {
                pool = pools[animName];
            }
            return pool;
        }

		/// <summary>
		/// 获取序列帧动画
		/// </summary>
		/// <param name="animName">动画资源</param>
		/// <param name="instanceName">实例化名 等于gameObject的名称</param>
		/// <param name="frameRate">每秒播放的帧数</param>
		public static void GetSpriteAnim(string animName, string instanceName, int frameRate,CreateCallback callback)
		{
		    List<UI2DSpriteAnimation> pool = GetPool(animName);
		    // The lock covers taking an instance from the pool; the download callback runs later,
		    // outside the lock.
		    lock (pool)
		    {
		        if (pool.Count > 0)
		        {
		            // Takes the oldest pooled instance first.
		            UI2DSpriteAnimation a = pool[0];
		            pool.RemoveAt(0);

		            // Dispose deactivated the instance, so it is switched back on before the
		            // caller gets it.
		            a.gameObject.SetActive(true);
					//重置下 代码用
					ResetAnim(a);

					a.framerate = frameRate;
		            a.gameObject.name = instanceName;
                    //返回实例化对象
                    if (callback != null)
                    {
                        callback(a);
                    }
		        }
		        else
		        {
		            string url = URLConst.GetSpriteAnim(animName);

		            // Each call that finds the pool empty starts its own download, so two requests
		            // for the same name build two instances.
		            ResourceManager.Instance.DownLoadBundle(url, delegate(object str)
		            {
		                //获取个预设出来
		                var assetBundle = ResourceManager.Instance.GetResource(url);
		                GameObject obj = assetBundle.MainAsset as GameObject;

		                UI2DSpriteAnimation a;
		                // When the bundle's main asset is not a prefab, a new object is built from
		                // the loaded assets, skipping the first entry. For example, 9 loaded
		                // objects give 8 frames, and any entry that is not a Sprite becomes a null
		                // frame.
		                if (obj == null)
		                {
		                    UnityEngine.Object[] objs = ResourceManager.Instance.GetResource(url).LoadAll();
		                    GameObject go = new GameObject();
		                    go.AddComponent<SpriteRenderer>();
		                    a = go.AddComponent<UI2DSpriteAnimation>();
		                    Sprite[] ss = new Sprite[objs.Length - 1];
		                    for (int i = 0; i < ss.Length; i++)
		                    {
		                        ss[i] = objs[i + 1] as Sprite;
		                    }

		                    a.frames = ss;
		                }
		                else
		                {
		                    //实例化
		                    GameObject go = GameObject.Instantiate(obj) as GameObject;
		                    a = go.GetComponent<UI2DSpriteAnimation>();
		                }

		                // Built instances survive scene loads, just like the pooled ones under
		                // root.
		                Object.DontDestroyOnLoad(a.gameObject);
		                // Records the pool key that Dispose later uses.
		                a.animName = animName;
		                a.gameObject.name = instanceName;
		                a.framerate = frameRate;

		                ResetAnim(a);

		                //返回实例化对象
		                if (callback != null)
		                {
		                    // The callback runs before the bundle is released with
		                    // DestoryResource, so the instance already exists when the resource is
		                    // dropped.
		                    callback(a);
		                }

		                //有缓冲释放
		                ResourceManager.Instance.DestoryResource(url, false, false);

		            }, 100);
		        }
		    }
		}

		/// <summary>
		/// 丢弃序列帧
		/// </summary>
		/// <param name="anim">Anim.</param>
		public static void Dispose(UI2DSpriteAnimation anim)
		{
		    List<UI2DSpriteAnimation> pool = GetPool(anim.animName);
		    lock (pool)
		    {
		        // Disposing the same instance a second time is only logged, so the pool never
		        // holds duplicates.
		        if (pool.Contains(anim))
		        {
		            Extensions.LogError("Already dispose anim " + anim.gameObject.name);
		        }
		        else
		        {
		            anim.gameObject.SetActive(false);
		            anim.transform.parent = root;
		            pool.Add(anim);
		        }
		    }
        }

		/// <summary>
		/// Resets the animation, detaches it from any parent and moves it to the origin, so a
		/// reused instance starts clean wherever the caller puts it.
		/// </summary>
		public static void ResetAnim(UI2DSpriteAnimation anim)
		{
			anim.Reset();
			anim.transform.parent = null;
			anim.transform.localPosition = Vector3.zero;
		}

		public delegate void CreateCallback(UI2DSpriteAnimation anim);
	} 
}
