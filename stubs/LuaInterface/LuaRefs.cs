// Stand-in for the tolua runtime (LuaInterface): C# handles on Lua functions and tables.
using System;
using KeraLua;

namespace LuaInterface
{
    /// <summary>
    /// A registry reference to a Lua value. Two handles on the same Lua value are equal, so a Lua function
    /// read twice from the stack finds itself in a list.
    /// </summary>
    public class LuaBaseRef : IDisposable
    {
        protected readonly LuaState m_state;
        private int m_ref;
        private readonly IntPtr m_ptr;

        internal LuaBaseRef(LuaState state, Lua lua, int idx)
        {
            m_state = state;
            m_ptr = lua.ToPointer(idx);
            lua.PushCopy(idx);
            m_ref = lua.Ref(LuaRegistry.Index);
        }

        internal LuaState State => m_state;

        /// <summary>The state's main thread; a handle kept past the state's Dispose throws instead of touching freed memory.</summary>
        protected Lua Main => m_state.IsClosed ? throw new LuaException("the Lua state is closed") : m_state.Main;

        internal void Push(Lua lua)
        {
            lua.RawGetInteger(LuaRegistry.Index, m_ref);
        }

        public void Dispose()
        {
            if (m_ref != 0 && !m_state.IsClosed)
            {
                m_state.Main.Unref(LuaRegistry.Index, m_ref);
            }
            m_ref = 0;
        }

        public override bool Equals(object o) => o is LuaBaseRef r && r.m_ptr == m_ptr && r.m_state == m_state;
        public override int GetHashCode() => m_ptr.GetHashCode();
        public static bool operator ==(LuaBaseRef a, LuaBaseRef b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(LuaBaseRef a, LuaBaseRef b) => !(a == b);
    }

    public class LuaFunction : LuaBaseRef
    {
        internal LuaFunction(LuaState state, Lua lua, int idx) : base(state, lua, idx) { }

        /// <summary>Calls the function in protected mode; returns its results, or throws LuaException.</summary>
        public object[] Call(params object[] args)
        {
            Lua lua = Main;
            int top = lua.GetTop();
            int n = args == null ? 0 : args.Length;
            lua.CheckStack(n + 2);
            m_state.PushTraceback(lua);
            Push(lua);
            for (int i = 0; i < n; i++)
            {
                ToLua.Push(lua.Handle, args[i]);
            }
            if (lua.PCall(n, -1, top + 1) != LuaStatus.OK)
            {
                string msg = lua.ToString(-1, false) ?? "error object is not a string";
                lua.SetTop(top);
                throw new LuaException(msg);
            }
            object[] results = new object[lua.GetTop() - top - 1];
            for (int i = 0; i < results.Length; i++)
            {
                results[i] = ToLua.ToObject(lua.Handle, top + 2 + i);
            }
            lua.SetTop(top);
            return results;
        }
    }

    public class LuaTable : LuaBaseRef
    {
        internal LuaTable(LuaState state, Lua lua, int idx) : base(state, lua, idx) { }

        public object this[string key]
        {
            get { return Get(lua => lua.PushString(key)); }
            set { Set(lua => lua.PushString(key), value); }
        }

        public object this[int key]
        {
            get { return Get(lua => lua.PushInteger(key)); }
            set { Set(lua => lua.PushInteger(key), value); }
        }

        public int Length
        {
            get
            {
                Lua lua = Main;
                Push(lua);
                int n = (int)lua.RawLen(-1);
                lua.Pop(1);
                return n;
            }
        }

        /// <summary>The values at 1..Length, converted as ToLua.ToObject does.</summary>
        public object[] ToArray()
        {
            object[] r = new object[Length];
            for (int i = 0; i < r.Length; i++)
            {
                r[i] = this[i + 1];
            }
            return r;
        }

        private object Get(Action<Lua> pushKey)
        {
            Lua lua = Main;
            Push(lua);
            pushKey(lua);
            lua.RawGet(-2);
            object o = ToLua.ToObject(lua.Handle, -1);
            lua.Pop(2);
            return o;
        }

        private void Set(Action<Lua> pushKey, object value)
        {
            Lua lua = Main;
            Push(lua);
            pushKey(lua);
            ToLua.Push(lua.Handle, value);
            lua.RawSet(-3);
            lua.Pop(1);
        }
    }
}
