// Stand-in for the Unity engine (UnityEngine): GameObject, Component and Behaviour.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_inScene;
        internal bool m_keepOnLoad;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }

        /// <summary>A scene object (inScene) or a prefab template that gets no messages.</summary>
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            Attach(new Transform());
            if (inScene) EngineLoop.EnterScene(this);
        }

        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public Transform transform { get { return (Transform)m_components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_activeSelf; } }
        public bool activeInHierarchy
        {
            get { return m_activeSelf && (transform.m_parent == null || transform.m_parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            bool was = activeInHierarchy;
            m_activeSelf = value;
            if (was != activeInHierarchy) EngineLoop.ActivationChanged(this, !was);
        }

        internal Component Attach(Component c)
        {
            c.m_gameObject = this;
            m_components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                // Only the attribute's first type (m_Type0) is added here, whereas Unity also adds
                // the second and third types a RequireComponent attribute can name.
                if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            }
            Component c = Attach((Component)Activator.CreateInstance(type, true));
            if (m_inScene) EngineLoop.Register(c);
            return c;
        }

        public Component GetComponent(Type type)
        {
            return m_components.FirstOrDefault(c => !c.m_destroyed && type.IsInstanceOfType(c));
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return Collect<T>(includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return Collect<T>(includeInactive).ToArray(); }

        /// <summary>Components of type T on this object and its descendants, depth first, skipping inactive ones unless asked.</summary>
        internal IEnumerable<T> Collect<T>(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            foreach (Component c in m_components.ToArray())
            {
                if (!c.m_destroyed && c is T t) yield return t;
            }
            foreach (Transform child in transform.m_children.ToArray())
            {
                foreach (T t in child.gameObject.Collect<T>(includeInactive)) yield return t;
            }
        }

        /// <summary>Finds an active scene object by name, or by a path from a root ("Root/Child").</summary>
        public static GameObject Find(string name)
        {
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (go.m_destroyed || go.name != first || !go.activeInHierarchy || slash >= 0 && go.transform.m_parent != null) continue;
                if (slash < 0) return go;
                Transform t = go.transform.Find(path.Substring(slash + 1));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        /// <summary>Calls the method of that name on every component of this object.</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            if (activeInHierarchy)
            {
                foreach (Component c in m_components.ToArray())
                {
                    received |= EngineLoop.SendWithValue(c, methodName, value);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;
        internal bool m_awoken, m_enabledSent, m_started;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject?.transform; } }
        public override string name { get { return m_gameObject?.name; } set { m_gameObject.name = value; } }

        /// <summary>Whether the component itself is switched on (Behaviour.enabled); other components always are.</summary>
        internal virtual bool IsOn { get { return true; } }

        /// <summary>Awake once, then OnEnable when the component is on and its object active.</summary>
        internal void Activate()
        {
            if (!m_awoken)
            {
                m_awoken = true;
                EngineLoop.Send(this, "Awake");
            }
            if (!m_enabledSent && IsOn && !m_destroyed && m_gameObject.activeInHierarchy)
            {
                m_enabledSent = true;
                EngineLoop.Send(this, "OnEnable");
            }
        }

        internal void Deactivate(bool stopCoroutines)
        {
            if (m_enabledSent)
            {
                m_enabledSent = false;
                EngineLoop.Send(this, "OnDisable");
            }
            if (stopCoroutines) EngineLoop.StopCoroutines(this, null);
        }

        public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }

        public void SendMessage(string methodName, SendMessageOptions options) { m_gameObject.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { m_gameObject.SendMessage(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        internal override bool IsOn { get { return m_enabled; } }

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (m_destroyed || !m_gameObject.m_inScene || !m_gameObject.activeInHierarchy) return;
                if (value) Activate();
                else Deactivate(false);
            }
        }
    }
}
