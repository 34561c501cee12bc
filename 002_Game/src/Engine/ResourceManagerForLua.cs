using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

namespace Engine
{
    /// <summary>
    /// Bridges Lua scripts to ResourceManager downloads, keeping one pending Lua callback per
    /// unfinished task.
    /// </summary>
    public class ResourceManagerForLua
    {
        public ResourceManagerForLua()
        {
            m_dictTaskCallBack = new Dictionary<ResourceDownloadTask, LuaFunction>();
        }

        public static ResourceManagerForLua Instance
        {
            get
            {
                if (m_uniqueInstance == null)
                {
                    m_uniqueInstance = new ResourceManagerForLua();
                }

                return m_uniqueInstance;
            }
        }

        public ResourceDownloadTask downloadBundles(string[] pathList, LuaFunction cb, bool isShowProgressUI, bool isAutoClose = true)
        {
            // These flags are shared by every pending task, so each call overwrites the settings
            // of downloads still running.
            m_isAutoCloseProgrressUI = isAutoClose;
            m_isShowProgressUI = isShowProgressUI;

            ResourceDownloadTask task = ResourceManager.Instance.DownLoadBundlesExt(pathList, OnAssetsLoaded, OnPerActorLoginAssetLoaded,
                                                               null, null, null, 100);

            // A task that is already downloaded runs its callback at once and is never stored, so
            // the callback fires only once.
            if (task.IsDownLoaded)
            {
                cb.Call();
            }
            else
            {
                m_dictTaskCallBack[task] = cb;
            }

            return task;
        }

        public ResourceDownloadTask downloadBundle(string path, LuaFunction cb, bool isShowProgressUI, bool isAutoClose = true)
        {
            m_isAutoCloseProgrressUI = isAutoClose;
            m_isShowProgressUI = isShowProgressUI;

            ResourceDownloadTask task = ResourceManager.Instance.DownLoadBundle(path, OnAssetsLoaded, 
                                                                OnPerActorLoginAssetLoaded, null, null, null, 100);
            
            if (task.IsDownLoaded)
            {
                cb.Call();
            }
            else
            {
                m_dictTaskCallBack[task] = cb;
            }

            return task;
        }

        void OnPerActorLoginAssetLoaded(Resource res, int listCount, int index)
        {
            if (m_isShowProgressUI)
                DefaultUI.ShowLoading(string.Empty, "加载中...", (float)index / (float)(listCount + index), true, false);
        }

        void OnAssetsLoaded(object userData = null)
        {
            // Finished tasks are removed after the loop because removing keys while enumerating
            // the dictionary throws. For the same reason, a callback must not start another
            // download from here.
            List<ResourceDownloadTask> keylist = new List<ResourceDownloadTask>();

            foreach (ResourceDownloadTask task in m_dictTaskCallBack.Keys)
            {
                if (task.IsDownLoaded)
                {
                    LuaFunction lua = m_dictTaskCallBack[task];
                    lua.Call();
                    keylist.Add(task);
                }
            }

            for (int i = 0; i < keylist.Count; i++)
            {
                ResourceDownloadTask task = keylist[i];
                m_dictTaskCallBack.Remove(task);
            }

            // The loading UI closes only when no Lua callback is still waiting.
            if (m_dictTaskCallBack.Count == 0 && m_isAutoCloseProgrressUI)
            {
                DefaultUI.CloseLoading();
            }
        }

        private static ResourceManagerForLua m_uniqueInstance;
        private Dictionary<ResourceDownloadTask, LuaFunction> m_dictTaskCallBack;
        private bool m_isShowProgressUI;
        private bool m_isAutoCloseProgrressUI;
    }
}
