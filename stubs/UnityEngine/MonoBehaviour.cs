// Stand-in for the Unity engine (UnityEngine): MonoBehaviour, coroutines and their yield instructions.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.StartCoroutine(this, routine, null); }

        /// <summary>Starts the coroutine method of that name; it can then be stopped by the name.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            IEnumerator routine = (IEnumerator)EngineLoop.FindMethod(GetType(), methodName, 0).Invoke(this, null);
            return EngineLoop.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName) { EngineLoop.StopCoroutines(this, c => c.m_method == methodName); }
        public void StopAllCoroutines() { EngineLoop.StopCoroutines(this, null); }
    }

    public class YieldInstruction { }

    /// <summary>A running coroutine: its owner, routine and what it waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal string m_method;
        internal object m_wait;
        internal float m_resumeAt;
        internal int m_frame;
        internal bool m_done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
}
