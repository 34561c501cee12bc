using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// Loads asset bundles by relative path through WWW: from the update cache when the bundle is
    /// there, else from the shipped folder. Dependencies listed in the bundle version file load
    /// with a bundle. Tasks run by priority, higher first, a few bundles at a time.
    /// </summary>
    public class ResourceManager
    {
        public delegate void BundleVersionLoaded();
        public delegate void DownLoadCallBack(object userData);
        public delegate void DownLoadCallBackPerAsset(Resource res, int listCount, int index);
        public delegate void DownloadBeginCallBack(Resource res);
        public delegate void DownLoadFailCallBack(Resource res, string error);
        public delegate void FinishTaskCallBack(ResourceDownloadTask task);

        private const int MAX_LOADING = 4;

        private static ResourceManager m_instance;

        private Dictionary<string, Resource> m_resources = new Dictionary<string, Resource>();
        private Dictionary<string, ResourceMetaData> m_metaDatas = new Dictionary<string, ResourceMetaData>();
        private List<ResourceDownloadTask> m_tasks = new List<ResourceDownloadTask>();
        private List<Resource> m_loading = new List<Resource>();
        private MonoBehaviour m_runner;

        public static ResourceManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new ResourceManager();
                }
                return m_instance;
            }
        }

        public static string bundleVersionPath
        {
            get { return GetURL("BundleVersion.xml"); }
        }

        public static string GetURL(string relativePath)
        {
            if (GameConfig.useCacheResource && !string.IsNullOrEmpty(GameConfig.CACHE_PATH))
            {
                string cached = GameConfig.CACHE_PATH + relativePath;
                if (File.Exists(cached) || Directory.Exists(cached))
                {
                    return "file://" + cached;
                }
            }
            return "file://" + Application.streamingAssetsPath + "/Assetbundles/" + relativePath;
        }

        /// <summary>
        /// Records a bundle of the version file: attribute md5, child elements naming the
        /// bundles it depends on by their path attribute.
        /// </summary>
        public void CreateResourceMetaData(SecurityElement element, string path)
        {
            ResourceMetaData meta = new ResourceMetaData();
            meta.RelativePath = path;
            meta.MD5 = element.Attribute("md5");
            if (element.Children != null)
            {
                meta.Dependencies = new List<string>();
                foreach (SecurityElement child in element.Children)
                {
                    meta.Dependencies.Add(child.Attribute("path"));
                }
            }
            m_metaDatas[path] = meta;
        }

        /// <summary>
        /// The resource of a path, created not loaded on first request; null for an empty path.
        /// </summary>
        public Resource GetResource(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            Resource res;
            if (!m_resources.TryGetValue(path, out res))
            {
                res = new Resource(path);
                m_resources[path] = res;
            }
            return res;
        }

        /// <summary>
        /// True when the bundle and every bundle it depends on have loaded.
        /// </summary>
        public bool IsWholeDone(string path)
        {
            List<Resource> list = new List<Resource>();
            Collect(path, list);
            return list.TrueForAll(res => res.IsSelfDone);
        }

        public ResourceDownloadTask DownLoadBundle(string path, DownLoadCallBack callBack, int priority)
        {
            return DownLoadBundlesExt(new string[] { path }, callBack, null, null, null, null, priority);
        }

        public ResourceDownloadTask DownLoadBundle(string path, DownLoadCallBack callBack, object userData, int priority = 100)
        {
            return DownLoadBundlesExt(new string[] { path }, callBack, null, null, null, userData, priority);
        }

        public ResourceDownloadTask DownLoadBundle(string path, DownLoadCallBack callBack, DownLoadCallBackPerAsset perAsset,
            DownloadBeginCallBack begin, DownLoadFailCallBack fail, object userData, int priority)
        {
            return DownLoadBundlesExt(new string[] { path }, callBack, perAsset, begin, fail, userData, priority);
        }

        public ResourceDownloadTask DownLoadBundles(string[] paths, DownLoadCallBack callBack, int priority)
        {
            return DownLoadBundlesExt(paths, callBack, null, null, null, null, priority);
        }

        /// <summary>
        /// Bundles already loaded are reported at once, so a task of loaded bundles is done (and
        /// its callback has run) before this returns.
        /// </summary>
        public ResourceDownloadTask DownLoadBundlesExt(string[] paths, DownLoadCallBack callBack, DownLoadCallBackPerAsset perAsset,
            DownloadBeginCallBack begin, DownLoadFailCallBack fail, object userData, int priority)
        {
            List<Resource> list = new List<Resource>();
            for (int i = 0; i < paths.Length; i++)
            {
                Collect(paths[i], list);
            }
            ResourceDownloadTask task = new ResourceDownloadTask(list, priority, userData, callBack, perAsset, begin, fail, OnTaskFinished);
            int index = 0;
            while (index < m_tasks.Count && m_tasks[index].Priority >= priority)
            {
                index++;
            }
            m_tasks.Insert(index, task);
            task.Start();
            Pump();
            return task;
        }

        /// <summary>
        /// Unloads a bundle and forgets it. Without force a bundle that still has holders stays;
        /// unloadAllLoadedObjects also drops the assets read from it.
        /// </summary>
        public void DestoryResource(string path, bool unloadAllLoadedObjects, bool force = false)
        {
            Resource res;
            if (!m_resources.TryGetValue(path, out res) || (!force && res.referenceCount > 0))
            {
                return;
            }
            res.Unload(unloadAllLoadedObjects);
            m_resources.Remove(path);
        }

        /// <summary>
        /// Adds the bundle's dependencies, then the bundle, each once.
        /// </summary>
        private void Collect(string path, List<Resource> list)
        {
            Resource res = GetResource(path);
            if (list.Contains(res))
            {
                return;
            }
            ResourceMetaData meta;
            if (m_metaDatas.TryGetValue(path, out meta) && meta.Dependencies != null)
            {
                for (int i = 0; i < meta.Dependencies.Count; i++)
                {
                    Collect(meta.Dependencies[i], list);
                }
            }
            list.Add(res);
        }

        private void OnTaskFinished(ResourceDownloadTask task)
        {
            m_tasks.Remove(task);
        }

        /// <summary>
        /// Starts loading the next unfinished bundles of the tasks, in priority order.
        /// </summary>
        private void Pump()
        {
            foreach (ResourceDownloadTask task in m_tasks.ToArray())
            {
                foreach (Resource res in task.Resources)
                {
                    if (m_loading.Count >= MAX_LOADING)
                    {
                        return;
                    }
                    if (!task.IsFinished(res) && !res.IsSelfDone && !m_loading.Contains(res))
                    {
                        m_loading.Add(res);
                        task.OnBegin(res);
                        Runner.StartCoroutine(Load(res));
                    }
                }
            }
        }

        private IEnumerator Load(Resource res)
        {
            WWW www = new WWW(GetURL(res.BundlePath));
            res.BeginLoad(www);
            yield return www;

            string error = string.IsNullOrEmpty(www.error) ? null : www.error;
            AssetBundle bundle = error == null ? www.assetBundle : null;
            if (error == null && bundle == null)
            {
                error = "not an asset bundle";
            }
            if (error != null)
            {
                Debug.LogError("加载资源失败:" + res.BundlePath + " " + error);
            }
            res.EndLoad(bundle);
            www.Dispose();
            m_loading.Remove(res);

            foreach (ResourceDownloadTask task in m_tasks.ToArray())
            {
                task.OnFinished(res, error);
            }
            Pump();
        }

        private MonoBehaviour Runner
        {
            get
            {
                if (m_runner == null)
                {
                    GameObject go = new GameObject("ResourceManager");
                    Object.DontDestroyOnLoad(go);
                    m_runner = go.AddComponent<ResourceLoader>();
                }
                return m_runner;
            }
        }

        /// <summary>
        /// Runs the download coroutines.
        /// </summary>
        private class ResourceLoader : MonoBehaviour
        {
            // The download coroutines end with this object, and so do the loads and tasks under way.
            private void OnDestroy()
            {
                Instance.m_loading.Clear();
                Instance.m_tasks.Clear();
            }
        }
    }
}
