/*
 * Lets Lua code download asset bundles through ResourceManager and have a LuaFunction called when
 * they are ready. A lazily created singleton maps each pending ResourceDownloadTask to its Lua
 * callback. A task that is already downloaded when it is started calls back at once and is never
 * stored. ResourceManager reports progress to OnPerActorLoginAssetLoaded, which may update the
 * loading UI, and reports completion to OnAssetsLoaded. That method fires the callbacks of
 * finished tasks and closes the UI once none are pending. The two UI flags are shared across
 * requests, so the settings from the latest call apply to every pending task.
 */
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

namespace Engine
{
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
            m_isAutoCloseProgrressUI = isAutoClose;
            m_isShowProgressUI = isShowProgressUI;

            ResourceDownloadTask task = ResourceManager.Instance.DownLoadBundlesExt(pathList, OnAssetsLoaded, OnPerActorLoginAssetLoaded,
                                                               null, null, null, 100);

            // When the bundles are already loaded, cb runs synchronously inside this call, before
            // the task is returned to Lua.
            if (task.IsDownLoaded)
            {
                cb.Call();
            }
            else
            {
                // The callback stays here until OnAssetsLoaded sees the task as downloaded. If a
                // later request returns the same task object, the earlier callback is replaced.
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

        /// <summary>
        /// The progress fraction is index / (listCount + index). For example, index 2 with
        /// listCount 6 gives 2 / 8 = 0.25.
        /// </summary>
        void OnPerActorLoginAssetLoaded(Resource res, int listCount, int index)
        {
            if (m_isShowProgressUI)
                DefaultUI.ShowLoading(string.Empty, "加载中...", (float)index / (float)(listCount + index), true, false);
        }

        void OnAssetsLoaded(object userData = null)
        {
            // The loop walks a snapshot of the keys, so a callback may start another download
            // from here. Each finished task is removed before its callback runs.
            foreach (ResourceDownloadTask task in new List<ResourceDownloadTask>(m_dictTaskCallBack.Keys))
            {
                LuaFunction lua;
                if (task.IsDownLoaded && m_dictTaskCallBack.TryGetValue(task, out lua))
                {
                    m_dictTaskCallBack.Remove(task);
                    lua.Call();
                }
            }

            // The loading UI closes only when no callbacks remain and the most recent request
            // asked for auto close.
            if (m_dictTaskCallBack.Count == 0 && m_isAutoCloseProgrressUI)
            {
                DefaultUI.CloseLoading();
            }
        }

        private static ResourceManagerForLua m_uniqueInstance;
        /// <summary>
        /// Holds pending tasks only, because entries are removed just before their Lua function is
        /// called.
        /// </summary>
        private Dictionary<ResourceDownloadTask, LuaFunction> m_dictTaskCallBack;
        private bool m_isShowProgressUI;
        private bool m_isAutoCloseProgrressUI;
    }
}
