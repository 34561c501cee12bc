// Stand-in for the Unity engine (UnityEngine): the frame loop (messages, coroutines, deferred destruction) and Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// Runs frames as the engine's player loop does: Start for new components, FixedUpdate, Update, coroutines,
    /// LateUpdate, end-of-frame coroutines, then the destructions asked for during the frame.
    /// </summary>
    public static class EngineLoop
    {
        private static readonly List<GameObject> s_objects = new List<GameObject>();
        private static readonly List<Component> s_components = new List<Component>();
        private static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<Object, float>> s_destroys = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();
        private static float s_fixedTime;
        private static bool s_quitSent;

        /// <summary>Game seconds each frame advances Time.time by (default 1/30 s).</summary>
        public static float FrameTime { get; set; } = 1f / 30f;

        /// <summary>When set, Run sleeps so that frames (and so Time.realtimeSinceStartup) keep pace with the wall clock.</summary>
        public static bool RealTime { get; set; }

        /// <summary>Runs frames until Application.Quit or maxFrames frames (no limit when maxFrames &lt;= 0); returns the frames run.</summary>
        public static int Run(int maxFrames)
        {
            Stopwatch clock = Stopwatch.StartNew();
            int frames = 0;
            while ((maxFrames <= 0 || frames < maxFrames) && !Application.isQuitting)
            {
                Step();
                frames++;
                int wait = (int)((frames * FrameTime - clock.Elapsed.TotalSeconds) * 1000);
                if (RealTime && wait > 0) Thread.Sleep(wait);
            }
            NotifyQuit();
            return frames;
        }

        /// <summary>Runs one frame.</summary>
        public static void Step()
        {
            Time.Advance(FrameTime);
            Component[] comps = s_components.ToArray();
            foreach (Component c in comps)
            {
                if (c.m_enabledSent && !c.m_started && !c.m_destroyed)
                {
                    c.m_started = true;
                    Send(c, "Start");
                }
            }
            float frameDelta = Time.deltaTime;
            while (Time.fixedDeltaTime > 0 && s_fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                s_fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime; // as in Unity, FixedUpdate sees the fixed step
                SendAll(comps, "FixedUpdate");
            }
            Time.deltaTime = frameDelta;
            SendAll(comps, "Update");
            RunCoroutines(false);
            SendAll(comps, "LateUpdate");
            RunCoroutines(true);
            List<KeyValuePair<Object, float>> due = s_destroys.FindAll(d => d.Value <= Time.time);
            s_destroys.RemoveAll(d => d.Value <= Time.time);
            foreach (KeyValuePair<Object, float> d in due) DestroyNow(d.Key);
            s_objects.RemoveAll(o => o.m_destroyed);
            s_components.RemoveAll(c => c.m_destroyed);
            NotifyQuit();
        }

        private static void NotifyQuit()
        {
            if (Application.isQuitting && !s_quitSent)
            {
                s_quitSent = true;
                SendAll(s_components.ToArray(), "OnApplicationQuit");
                PlayerPrefs.Save();
            }
        }

        /// <summary>Tears the scene down as a closing player does (OnDestroy to every component), then forgets every
        /// object, coroutine and loaded asset and sets time back to zero.</summary>
        public static void Reset()
        {
            foreach (Component c in s_components.ToArray())
            {
                if (!c.m_destroyed) Send(c, "OnDestroy");
            }
            foreach (GameObject go in s_objects)
            {
                go.m_destroyed = true;
                foreach (Component c in go.m_components) c.m_destroyed = true;
            }
            s_objects.Clear();
            s_components.Clear();
            s_coroutines.Clear();
            s_destroys.Clear();
            s_fixedTime = 0;
            s_quitSent = false;
            FrameTime = 1f / 30f;
            RealTime = false;
            Time.Reset();
            Application.Reset();
            Resources.UnloadUnusedAssets();
            PlayerPrefs.Unload();
        }

        private static void SendAll(Component[] comps, string message)
        {
            foreach (Component c in comps)
            {
                if (c.m_started && c.m_enabledSent && !c.m_destroyed) Send(c, message);
            }
        }

        internal static List<GameObject> SceneObjects() { return s_objects; }

        /// <summary>Puts a hierarchy into the scene: it joins the loop and its active components get Awake and OnEnable.</summary>
        internal static void EnterScene(GameObject root)
        {
            AddTree(root);
            if (root.activeInHierarchy) ActivationChanged(root, true);
        }

        private static void AddTree(GameObject go)
        {
            go.m_inScene = true;
            s_objects.Add(go);
            s_components.AddRange(go.m_components);
            foreach (Transform child in go.transform.m_children) AddTree(child.gameObject);
        }

        internal static void Register(Component c)
        {
            s_components.Add(c);
            if (c.m_gameObject.activeInHierarchy) c.Activate();
        }

        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            if (!go.m_inScene) return;
            foreach (Component c in go.m_components.ToArray())
            {
                if (c.m_destroyed) continue;
                if (nowActive) c.Activate();
                else c.Deactivate(true);
            }
            foreach (Transform child in go.transform.m_children.ToArray())
            {
                if (child.gameObject.m_activeSelf) ActivationChanged(child.gameObject, nowActive);
            }
        }

        internal static void ScheduleDestroy(Object obj, float at)
        {
            if (Object.Alive(obj)) s_destroys.Add(new KeyValuePair<Object, float>(obj, at));
        }

        /// <summary>OnDisable and OnDestroy, then the object (and a GameObject's whole hierarchy) compares equal to null.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (!Object.Alive(obj)) return;
            if (obj is GameObject go)
            {
                DestroyTree(go);
                go.transform.m_parent?.m_children.Remove(go.transform);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted.");
            }
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.m_gameObject.m_components.Remove(c);
            }
            else
            {
                obj.m_destroyed = true;
            }
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform.m_children.ToArray()) DestroyTree(child.gameObject);
            foreach (Component c in go.m_components.ToArray()) DestroyComponent(c);
            go.m_destroyed = true;
        }

        private static void DestroyComponent(Component c)
        {
            c.Deactivate(true);
            if (c.m_awoken) Send(c, "OnDestroy");
            c.m_destroyed = true;
        }

        /// <summary>An instance method of that name and parameter count, private or inherited ones included.</summary>
        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            (Type, string, int) key = (type, name, argc);
            if (!s_methods.TryGetValue(key, out MethodInfo m))
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                for (Type t = type; t != null && m == null; t = t.BaseType)
                {
                    m = Array.Find(t.GetMethods(flags), x => x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length == argc);
                }
                s_methods[key] = m;
            }
            return m;
        }

        /// <summary>Calls a message; an exception inside it is logged and the frame goes on. An IEnumerator result runs as a coroutine.</summary>
        internal static void Send(Component c, string message)
        {
            MethodInfo m = FindMethod(c.GetType(), message, 0);
            if (m != null && Invoke(m, c, null) is IEnumerator routine && c is MonoBehaviour mb)
            {
                StartCoroutine(mb, routine, null);
            }
        }

        /// <summary>SendMessage: the method taking the value, or taking nothing; false when there is none.</summary>
        internal static bool SendWithValue(Component c, string message, object value)
        {
            MethodInfo m = FindMethod(c.GetType(), message, value == null ? 0 : 1) ?? FindMethod(c.GetType(), message, value == null ? 1 : 0);
            if (m == null) return false;
            Invoke(m, c, m.GetParameters().Length == 0 ? null : new[] { value });
            return true;
        }

        private static object Invoke(MethodInfo m, object target, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        /// <summary>Runs the routine to its first yield, then each frame once what it yielded is done.</summary>
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            Coroutine co = new Coroutine { m_owner = owner, m_routine = routine, m_method = method };
            s_coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(Component owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine co in s_coroutines)
            {
                if (ReferenceEquals(co.m_owner, owner) && (match == null || match(co))) co.m_done = true;
            }
        }

        private static void Advance(Coroutine co)
        {
            bool more;
            try
            {
                more = co.m_routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more || co.m_done)
            {
                co.m_done = true;
                return;
            }
            object wait = co.m_routine.Current;
            if (wait is IEnumerator nested) wait = StartCoroutine(co.m_owner, nested, null);
            if (wait is WaitForSeconds w) co.m_resumeAt = Time.time + w.m_seconds;
            co.m_wait = wait;
            co.m_frame = Time.frameCount;
        }

        private static bool Ready(Coroutine co, bool endOfFrame)
        {
            object wait = co.m_wait;
            if (wait is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || co.m_frame >= Time.frameCount) return false;
            if (wait is WaitForSeconds) return Time.time >= co.m_resumeAt;
            if (wait is Coroutine c) return c.m_done;
            if (wait is WWW www) return www.isDone;
            if (wait is AsyncOperation op) return op.isDone;
            return true;
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in s_coroutines.ToArray())
            {
                if (!co.m_done && !Object.Alive(co.m_owner)) co.m_done = true;
                if (!co.m_done && Ready(co, endOfFrame)) Advance(co);
            }
            s_coroutines.RemoveAll(c => c.m_done);
        }
    }

    /// <summary>The loop's clock: time and deltaTime follow timeScale, realtimeSinceStartup counts whole frames unscaled.</summary>
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        public static float realtimeSinceStartup { get; private set; }

        internal static void Advance(float step)
        {
            frameCount++;
            // Unlike Unity, where realtimeSinceStartup reads the wall clock and so can differ
            // between two reads in the same frame, here it changes only here, once per frame, by
            // the unscaled step.
            realtimeSinceStartup += step;
            deltaTime = step * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = deltaTime = realtimeSinceStartup = 0;
            frameCount = 0;
            timeScale = 1f;
        }
    }
}
