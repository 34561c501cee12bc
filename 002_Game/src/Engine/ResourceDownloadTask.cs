using System.Collections.Generic;

namespace Engine
{
    /// <summary>
    /// One download request: its bundles (dependencies first) and callbacks. A bundle is finished
    /// when it has loaded or failed; the task is done when all of them are.
    /// </summary>
    public class ResourceDownloadTask
    {
        private List<Resource> m_resources;
        private List<Resource> m_finished = new List<Resource>();
        private object m_userData;
        private ResourceManager.DownLoadCallBack m_callBack;
        private ResourceManager.DownLoadCallBackPerAsset m_perAsset;
        private ResourceManager.DownloadBeginCallBack m_begin;
        private ResourceManager.DownLoadFailCallBack m_fail;
        private ResourceManager.FinishTaskCallBack m_finishTask;

        public ResourceDownloadTask(List<Resource> resources, int priority, object userData,
            ResourceManager.DownLoadCallBack callBack, ResourceManager.DownLoadCallBackPerAsset perAsset,
            ResourceManager.DownloadBeginCallBack begin, ResourceManager.DownLoadFailCallBack fail,
            ResourceManager.FinishTaskCallBack finishTask)
        {
            m_resources = resources;
            Priority = priority;
            m_userData = userData;
            m_callBack = callBack;
            m_perAsset = perAsset;
            m_begin = begin;
            m_fail = fail;
            m_finishTask = finishTask;
        }

        public int Priority { get; private set; }

        public bool IsDownLoaded { get; private set; }

        /// <summary>
        /// Mean progress of the bundles, a finished one counting 1.
        /// </summary>
        public float Progress
        {
            get
            {
                if (IsDownLoaded)
                {
                    return 1f;
                }
                float sum = 0f;
                for (int i = 0; i < m_resources.Count; i++)
                {
                    sum += m_finished.Contains(m_resources[i]) ? 1f : m_resources[i].Progress;
                }
                return sum / m_resources.Count;
            }
        }

        internal List<Resource> Resources
        {
            get { return m_resources; }
        }

        internal bool IsFinished(Resource res)
        {
            return m_finished.Contains(res);
        }

        /// <summary>
        /// Reports the bundles that are already loaded; a task holding only those is done at once.
        /// </summary>
        internal void Start()
        {
            for (int i = 0; i < m_resources.Count; i++)
            {
                if (m_resources[i].IsSelfDone)
                {
                    OnFinished(m_resources[i], null);
                }
            }
            if (m_resources.Count == 0)
            {
                Finish();
            }
        }

        internal void OnBegin(Resource res)
        {
            if (m_begin != null)
            {
                m_begin(res);
            }
        }

        /// <summary>
        /// The per-asset callback gets the bundles still to come and the bundles finished so far.
        /// </summary>
        internal void OnFinished(Resource res, string error)
        {
            if (IsDownLoaded || !m_resources.Contains(res) || m_finished.Contains(res))
            {
                return;
            }
            m_finished.Add(res);
            if (error != null && m_fail != null)
            {
                m_fail(res, error);
            }
            if (m_perAsset != null)
            {
                m_perAsset(res, m_resources.Count - m_finished.Count, m_finished.Count);
            }
            if (m_finished.Count == m_resources.Count)
            {
                Finish();
            }
        }

        private void Finish()
        {
            IsDownLoaded = true;
            m_finishTask(this);
            if (m_callBack != null)
            {
                m_callBack(m_userData);
            }
        }
    }
}
