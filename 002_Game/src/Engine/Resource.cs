using UnityEngine;

namespace Engine
{
    /// <summary>
    /// One asset bundle by its relative path: whether it has loaded, the assets read from it and
    /// how many holders keep it. Assets read before UnloadAssetBundle stay usable after it.
    /// </summary>
    public class Resource
    {
        private AssetBundle m_bundle;
        private WWW m_loader;
        private Object m_mainAsset;
        private Object[] m_allAssets;

        public Resource(string bundlePath)
        {
            BundlePath = bundlePath;
        }

        public string BundlePath { get; private set; }

        /// <summary>
        /// True once the bundle itself has loaded; its dependencies are not looked at.
        /// </summary>
        public bool IsSelfDone { get; private set; }

        public int referenceCount { get; private set; }

        /// <summary>
        /// 0 to 1 while the bundle downloads, 1 once it has loaded.
        /// </summary>
        public float Progress
        {
            get { return IsSelfDone ? 1f : (m_loader != null ? m_loader.progress : 0f); }
        }

        public Object MainAsset
        {
            get
            {
                if (m_mainAsset == null && m_bundle != null)
                {
                    m_mainAsset = m_bundle.mainAsset;
                }
                return m_mainAsset;
            }
        }

        /// <summary>
        /// Every asset of the bundle; empty when none was read before the bundle was unloaded.
        /// </summary>
        public Object[] LoadAll()
        {
            if (m_allAssets == null && m_bundle != null)
            {
                m_allAssets = m_bundle.LoadAll();
            }
            return m_allAssets ?? new Object[0];
        }

        public AudioClip AudioClip
        {
            get { return MainAsset as AudioClip; }
        }

        /// <summary>
        /// The clip for positional play: the same clip, its 3D setting comes from its import.
        /// </summary>
        public AudioClip AudioClip3D
        {
            get { return AudioClip; }
        }

        public void Reference()
        {
            referenceCount++;
        }

        public void UnReference()
        {
            referenceCount--;
        }

        /// <summary>
        /// Frees the bundle but keeps the assets already read from it.
        /// </summary>
        public void UnloadAssetBundle()
        {
            if (m_bundle != null)
            {
                m_bundle.Unload(false);
                m_bundle = null;
            }
        }

        internal void BeginLoad(WWW loader)
        {
            m_loader = loader;
        }

        internal void EndLoad(AssetBundle bundle)
        {
            m_loader = null;
            m_bundle = bundle;
            IsSelfDone = bundle != null;
        }

        /// <summary>
        /// Drops the bundle; unloadAllLoadedObjects also drops the assets read from it.
        /// </summary>
        internal void Unload(bool unloadAllLoadedObjects)
        {
            if (m_bundle != null)
            {
                m_bundle.Unload(unloadAllLoadedObjects);
                m_bundle = null;
            }
            if (unloadAllLoadedObjects)
            {
                m_mainAsset = null;
                m_allAssets = null;
            }
            IsSelfDone = false;
        }
    }
}
