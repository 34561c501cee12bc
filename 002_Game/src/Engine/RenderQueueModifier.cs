/*
 * Keeps the render queue of the renderers on this object and its children one step above or below
 * the queue of the nearest ancestor UIPanel, so they draw in front of or behind that panel's
 * widgets. Start caches the renderers once; FixedUpdate looks up the panel again each step and
 * writes the queue only when the value changes.
 */
using Engine;
using UnityEngine;

namespace Engine
{
    public class RenderQueueModifier : MonoBehaviour
    {
        public enum RenderType
        {
            FRONT,
            BACK,
        }

        void Start()
        {
            _renderers = GetComponentsInChildren<Renderer>();
        }

        public int addNum = 1;

        public UIPanel m_BasePanel= null;
        public RenderType m_type = RenderType.FRONT;

        public int m_RendererQueue = 0;

        void FixedUpdate()
        {
            for (Transform tRoot = this.gameObject.transform.parent; tRoot != null; tRoot = tRoot.parent)
            {
                m_BasePanel = tRoot.GetComponent<UIPanel>();
                if (m_BasePanel)
                {
                    break;
                }
            }
            if (null == m_BasePanel)   
            {
                return;
            }
            var newQueue = m_BasePanel.startingRenderQueue;      
               
            // Example: startingRenderQueue 3000 with addNum 1 gives 3001 for FRONT and 2999 for
            // BACK.
            newQueue=newQueue+((m_type == RenderType.FRONT)?addNum:-addNum);

            if (_lastQueue != newQueue)
            {
                _lastQueue = newQueue;
                m_RendererQueue = _lastQueue;
                foreach (var renderer in _renderers)
                {
                    // Reading renderer.material gives each renderer its own material instance, so
                    // the shared material's queue is left alone.
                    renderer.material.renderQueue = _lastQueue;
                }
            }     
        }

        private Renderer[] _renderers;
        private int _lastQueue = 0;
    }
}
