/*
 * Timer records that pair a callback with up to three bound arguments, plus an id, interval and
 * next-tick value, and an event-args type reporting a change of a priority queue's head. Each
 * TimerData variant keeps its typed delegate behind the shared Delegate-typed Action property and
 * replays it with the stored arguments in DoAction. The id, interval and tick fields are plain
 * storage; nothing here schedules or compares them.
 */
using System;

namespace com.engine.utils.timer
{
    /// <summary>
    /// Immutable pair of the previous and the new first element, both reference types by
    /// constraint.
    /// </summary>
    public sealed class KeyedPriorityQueueHeadChangedEventArgs<T> : System.EventArgs where T : class
    {
        T newFirstElement;
        public T NewFirstElement
        {
            get { return this.newFirstElement; }
        }
        T oldFirstElement;
        public T OldFirstElement
        {
            get { return this.oldFirstElement; }
        }
        public KeyedPriorityQueueHeadChangedEventArgs(T oldFirstElement, T newFirstElement)
        {
            this.oldFirstElement = oldFirstElement;
            this.newFirstElement = newFirstElement;
        }
    }
    /// <summary>
    /// Common base that lets records of any arity be held as one type and run through DoAction.
    /// </summary>
    abstract class AbsTimerData
    {
        public abstract Delegate Action
        {
            get;
            set;
        }
        uint m_nTimerId;

        public uint NTimerId
        {
            set { m_nTimerId = value; }
            get { return m_nTimerId; }
        }
        int m_nInterval;
        public int NInterval
        {
            set { m_nInterval = value; }
            get { return m_nInterval; }
        }
        ulong m_unNextTick;
        public ulong UnNextTick
        {
            set { m_unNextTick = value; }
            get { return m_unNextTick; }
        }
        public abstract void DoAction();
    }

    class TimerData : AbsTimerData
    {
        Action m_action = null;
        public TimerData()
        {
        }
        public override Delegate Action
        {
            get { return m_action; }
            // The setter casts with 'as', so a delegate of any other signature is stored as null
            // and the later DoAction throws NullReferenceException.
            set { m_action = value as Action;  }
        }
        public override void DoAction()
        {
            m_action();
        }
    }
    /// <summary>
    /// One-argument form: the argument is captured in Arg1 when the timer is set up and passed on
    /// each DoAction.
    /// </summary>
    class TimerData<T> : AbsTimerData
    {
        Action<T> m_action = null;
        T m_arg1;
        public TimerData()
        {

        }
        public override Delegate Action
        {
            get { return m_action; }
            set { m_action = value as Action<T>;  }
        }

        public T Arg1
        {
            set { m_arg1 = value;   }
            get {  return  m_arg1; }
        }
        public override void DoAction()
        {
            m_action(m_arg1);
        }
    }
    /// <summary>
    /// Two-argument form; as with the others, Action must be given exactly an Action&lt;T, U&gt;.
    /// </summary>
    class TimerData<T, U> : AbsTimerData
    {
        Action<T, U> m_action = null;
        T m_arg1;
        U m_arg2;
        public TimerData()
        {

        }
        public override Delegate Action
        {
            get { return m_action; }
            set { m_action = value as Action<T, U>;  }
        }
        public T Arg1
        {
            set { m_arg1 = value; }
            get { return m_arg1; }
        }
        public U Arg2
        {
            set { m_arg2 = value; }
            get { return m_arg2; }
        }
        public override void DoAction()
        {
            m_action(m_arg1, m_arg2);
        }
    }
    /// <summary>
    /// Three-argument form, calling Action&lt;T, U, V&gt; with Arg1 to Arg3 in that order.
    /// </summary>
    class TimerData<T, U, V> : AbsTimerData 
    {
        Action<T, U, V> m_action = null;
        T m_arg1;
        U m_arg2;
        V m_arg3;
        public TimerData() { }
        public override Delegate Action
        {
            get { return m_action; }
            set { m_action = value as Action<T, U, V>;  }
        }
        public T Arg1
        {
            set { m_arg1 = value; }
            get { return m_arg1; }
        }
        public U Arg2
        {
            set { m_arg2 = value; }
            get { return m_arg2; }
        }
        public V Arg3
        {
            set { m_arg3 = value; }
            get { return m_arg3; }
        }
        public override void DoAction()
        {
            m_action(m_arg1, m_arg2, m_arg3);
        }
    }
}
