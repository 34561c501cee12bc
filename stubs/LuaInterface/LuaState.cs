// Stand-in for the tolua runtime (LuaInterface): the Lua state over KeraLua, module and class registration, C# object handles.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    /// <summary>
    /// One Lua 5.4 state. A registered class is a table in its module that is also the metatable of its
    /// objects: functions sit in it, var accessors in its ".get"/".set" tables, and a miss walks the base
    /// classes (resolved when looked up, so a base registered later still counts) and then reflection.
    /// A C# object is a 4-byte userdata holding its slot in the object table.
    /// </summary>
    public class LuaState : IDisposable
    {
        // Every C# function is reached through wrap(f): a result list that starts with MARK becomes error(msg).
        private const string Boot = @"
local base, rget, rset, gc, eq, tostr, dcall, totype = ...
local rawget, rawequal, type, getmetatable, error, select, tostring = rawget, rawequal, type, getmetatable, error, select, tostring
local MARK = {}
local function chk(...)
    if rawequal((...), MARK) then error((select(2, ...)), 2) end
    return ...
end
local function wrap(f) return function(...) return chk(f(...)) end end
local function wrapnew(f, cls)
    return function(...)
        if rawequal((...), cls) then return chk(f(select(2, ...))) end
        return chk(f(...))
    end
end
local function meta(o) if type(o) == 'userdata' then return getmetatable(o) end return o end
local function index(o, k)
    local mt, num = meta(o), type(k) == 'number'
    while mt do
        local v
        if num then
            v = rawget(mt, '.geti')
            if v then return v(o, k) end
        else
            v = rawget(mt, k)
            if v ~= nil then return v end
            v = rawget(mt, '.get')
            v = v and rawget(v, k)
            if v then return v(o) end
            v = rawget(mt, '.set')
            if v and rawget(v, k) then error(""property '"" .. tostring(k) .. ""' is write-only"", 2) end
        end
        mt = chk(base(rawget(mt, '.type')))
    end
    return chk(rget(o, k))
end
local function newindex(o, k, val)
    local mt, num = meta(o), type(k) == 'number'
    while mt do
        local f
        if num then
            f = rawget(mt, '.seti')
            if f then return f(o, k, val) end
        else
            f = rawget(mt, '.set')
            f = f and rawget(f, k)
            if f then return f(o, val) end
            f = rawget(mt, '.get')
            if f and rawget(f, k) then error(""property '"" .. tostring(k) .. ""' is read-only"", 2) end
        end
        mt = chk(base(rawget(mt, '.type')))
    end
    chk(rset(o, k, val))
end
local static = { __index = index, __newindex = newindex, __call = function(t, ...) return t.New(...) end }
local this = {
    __index = function(t, k) return rawget(t, '.get')(rawget(t, '.obj'), k) end,
    __newindex = function(t, k, v) rawget(t, '.set')(rawget(t, '.obj'), k, v) end }
local function getpath(name)
    local v = _G
    for k in string.gmatch(name, '[^%.]+') do
        if type(v) ~= 'table' and type(v) ~= 'userdata' then return nil end
        v = v[k]
    end
    return v
end
typeof = wrap(totype)
return MARK, wrap, wrapnew, index, newindex, static, this, getpath, debug.traceback, setmetatable({}, { __mode = 'v' }),
    gc, wrap(eq), wrap(tostr), wrap(dcall)";

        private const int R_MARK = 0, R_WRAP = 1, R_WRAPNEW = 2, R_INDEX = 3, R_NEWINDEX = 4, R_STATIC = 5, R_THIS = 6,
            R_GETPATH = 7, R_TRACEBACK = 8, R_UBOX = 9, R_GC = 10, R_EQ = 11, R_TOSTR = 12, R_CALL = 13;
        private static readonly string[] s_metaFields = { "__index", "__newindex", "__gc", "__eq", "__tostring", "__call" };
        private static readonly int[] s_metaRefs = { R_INDEX, R_NEWINDEX, R_GC, R_EQ, R_TOSTR, R_CALL };
        private static readonly KeraLua.LuaFunction[] s_bootFns =
        {
            Base, LuaReflect.Get, LuaReflect.Set, Collect, LuaReflect.Equal, ToLua.op_ToString, LuaReflect.CallDelegate, LuaReflect.TypeOf
        };
        private static readonly Dictionary<IntPtr, LuaState> s_states = new Dictionary<IntPtr, LuaState>();
        private static readonly Dictionary<IntPtr, Lua> s_luas = new Dictionary<IntPtr, Lua>();

        private readonly Lua m_lua;
        private IntPtr m_cur;
        private readonly int[] m_refs = new int[14];
        private readonly List<string> m_paths = new List<string>();
        private readonly List<Delegate> m_keep = new List<Delegate>();
        private readonly Dictionary<Delegate, int> m_wrapped = new Dictionary<Delegate, int>();
        private readonly Dictionary<(Type, string), int> m_invokers = new Dictionary<(Type, string), int>();
        private readonly List<Type> m_types = new List<Type>();
        private readonly Dictionary<Type, int> m_metas = new Dictionary<Type, int>();
        // Registered types, each with its declared base (null: the CLR base).
        private readonly Dictionary<Type, Type> m_bases = new Dictionary<Type, Type>();
        private readonly Dictionary<Type, int> m_nearest = new Dictionary<Type, int>();
        private readonly Dictionary<Type, string> m_preload = new Dictionary<Type, string>();
        private readonly List<object> m_objs = new List<object> { null };
        private readonly Stack<int> m_free = new Stack<int>();
        private readonly Dictionary<object, int> m_objIndex = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        private bool m_inClass;

        public LuaState()
        {
            // This state runs Lua 5.4 through KeraLua, while tolua runs LuaJIT with the Lua 5.1
            // API, so scripts here lack 5.1-only functions such as setfenv and accept 5.3+ syntax
            // such as // and the bitwise operators, which LuaJIT rejects.
            m_lua = new Lua(true) { Encoding = Encoding.UTF8 };
            m_cur = m_lua.Handle;
            s_states[m_cur] = this;
            m_lua.LoadString(Boot, "=tolua");
            foreach (KeraLua.LuaFunction f in s_bootFns)
            {
                m_lua.PushCFunction(f);
            }
            m_lua.PCall(s_bootFns.Length, m_refs.Length, 0);
            for (int i = m_refs.Length - 1; i >= 0; i--)
            {
                m_refs[i] = m_lua.Ref(LuaRegistry.Index);
            }
            SetPackagePath();
            m_lua.NewTable();
            InitMeta(m_lua, typeof(object));
            m_metas[typeof(object)] = m_lua.Ref(LuaRegistry.Index);
            m_bases[typeof(object)] = null;
        }

        internal Lua Main => m_lua;
        internal bool IsClosed { get; private set; }
        private Lua Cur => LuaOf(m_cur);

        /// <summary>The state of a callback's pointer (main thread or coroutine); registration goes to that thread.</summary>
        public static LuaState Get(IntPtr L)
        {
            LuaState state = Find(L);
            state.m_cur = L;
            return state;
        }

        internal static LuaState Find(IntPtr L)
        {
            return s_states.TryGetValue(L, out LuaState s) ? s : s_states[LuaOf(L).MainThread.Handle];
        }

        /// <summary>KeraLua's wrapper for a thread pointer, kept alive here (KeraLua only holds it weakly).</summary>
        internal static Lua LuaOf(IntPtr L)
        {
            if (!s_luas.TryGetValue(L, out Lua lua))
            {
                s_luas[L] = lua = Lua.FromIntPtr(L);
            }
            return lua;
        }

        public void AddSearchPath(string path)
        {
            path = path.Replace('\\', '/');
            m_paths.Add(path.EndsWith("/") ? path : path + "/");
            SetPackagePath();
        }

        public void DoFile(string fileName)
        {
            string path = m_paths.Select(p => p + fileName).FirstOrDefault(File.Exists) ?? (File.Exists(fileName) ? fileName : null);
            if (path == null)
            {
                throw new LuaException("cannot open " + fileName + " in " + string.Join(";", m_paths));
            }
            Run(m_lua.LoadFile(path));
        }

        public void DoString(string chunk, string chunkName = "LuaState.DoString")
        {
            Run(m_lua.LoadString(chunk, chunkName));
        }

        public void Require(string name)
        {
            Require(m_lua, name);
        }

        /// <summary>The function at a dotted path such as "main.InitGame", or null.</summary>
        public LuaFunction GetFunction(string name)
        {
            return GetPath(name) as LuaFunction;
        }

        public LuaTable GetTable(string name)
        {
            return GetPath(name) as LuaTable;
        }

        public void Dispose()
        {
            if (IsClosed)
            {
                return;
            }
            IsClosed = true;
            IntPtr handle = m_lua.Handle;
            m_lua.Close();
            s_states.Remove(handle);
            foreach (IntPtr p in s_luas.Where(kv => kv.Value.MainThread == m_lua).Select(kv => kv.Key).ToList())
            {
                s_luas.Remove(p);
            }
        }

        public void Close()
        {
            Dispose();
        }

        /// <summary>Opens the global table (null) or the named table inside the open one, creating it when missing.</summary>
        public void BeginModule(string name)
        {
            Lua lua = Cur;
            if (name == null)
            {
                lua.PushGlobalTable();
                return;
            }
            lua.PushString(name);
            if (lua.RawGet(-2) != LuaType.Table)
            {
                lua.Pop(1);
                lua.NewTable();
                lua.PushString(name);
                lua.PushCopy(-2);
                lua.RawSet(-4);
            }
        }

        public void EndModule()
        {
            Cur.Pop(1);
        }

        /// <summary>Opens the class table of t under the open module, named name or t's own name.</summary>
        public void BeginClass(Type t, Type baseType, string name = null)
        {
            Lua lua = Cur;
            name = name ?? (t.Name.IndexOf('`') < 0 ? t.Name : t.Name.Substring(0, t.Name.IndexOf('`')));
            if (m_metas.TryGetValue(t, out int r))
            {
                lua.RawGetInteger(LuaRegistry.Index, r);
            }
            else
            {
                lua.PushString(name);
                if (lua.RawGet(-2) != LuaType.Table)
                {
                    lua.Pop(1);
                    lua.NewTable();
                }
                InitMeta(lua, t);
                lua.PushCopy(-1);
                m_metas[t] = lua.Ref(LuaRegistry.Index);
            }
            lua.PushString(name);
            lua.PushCopy(-2);
            lua.RawSet(-4);
            m_bases[t] = baseType;
            m_nearest.Clear();
            m_inClass = true;
        }

        public void EndClass()
        {
            Cur.Pop(1);
            m_inClass = false;
        }

        /// <summary>Sets a function on the open class or module; a class's "New" may be called with . or :.</summary>
        public void RegFunction(string name, LuaCSFunction fn)
        {
            Lua lua = Cur;
            lua.PushString(name);
            if (m_inClass && name == "New")
            {
                PushClosure(lua, new KeraLua.LuaFunction(fn), lua.AbsIndex(-2));
            }
            else
            {
                PushWrapped(lua, fn);
            }
            lua.RawSet(-3);
        }

        /// <summary>A var of the open class; a null getter or setter makes it write-only or read-only.</summary>
        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            Lua lua = Cur;
            SetAccessor(lua, ".get", name, get);
            SetAccessor(lua, ".set", name, set);
        }

        public void BeginPreLoad()
        {
            Lua lua = Cur;
            lua.GetGlobal("package");
            lua.GetField(-1, "preload");
            lua.Remove(-2);
        }

        /// <summary>package.preload[name] = open, so the type is registered by the first require of name.</summary>
        public void AddPreLoad(string name, LuaCSFunction open, Type type)
        {
            Lua lua = Cur;
            lua.PushString(name);
            PushClosure(lua, p =>
            {
                int n = open(p);
                m_cur = m_lua.Handle;
                return n;
            }, 0);
            lua.RawSet(-3);
            m_preload[type] = name;
        }

        public void EndPreLoad()
        {
            Cur.Pop(1);
        }

        public void BeginPreModule(string name)
        {
            Cur.PushGlobalTable();
            BeginModule(name);
        }

        /// <summary>Closes the module of BeginPreModule and leaves the class table as require's result.</summary>
        public void EndPreModule(int reference)
        {
            Lua lua = Cur;
            lua.Pop(2);
            lua.RawGetInteger(LuaRegistry.Index, reference);
        }

        public int GetMetaReference(Type t)
        {
            if (!m_metas.TryGetValue(t, out int r))
            {
                Lua lua = Cur;
                lua.NewTable();
                InitMeta(lua, t);
                m_metas[t] = r = lua.Ref(LuaRegistry.Index);
            }
            return r;
        }

        internal void PushMarker(Lua lua) => lua.RawGetInteger(LuaRegistry.Index, m_refs[R_MARK]);
        internal void PushTraceback(Lua lua) => lua.RawGetInteger(LuaRegistry.Index, m_refs[R_TRACEBACK]);
        internal Type TypeOf(long id) => m_types[(int)id];

        /// <summary>The object of one of our userdata, or null.</summary>
        internal object ToObject(Lua lua, int idx)
        {
            return lua.Type(idx) == LuaType.UserData && lua.RawLen(idx) == 4 ? m_objs[Marshal.ReadInt32(lua.ToUserData(idx))] : null;
        }

        /// <summary>For reflection: an object and its runtime type, or (for a class table) null and the class's type.</summary>
        internal object Target(Lua lua, int idx, out Type type)
        {
            type = null;
            if (lua.Type(idx) == LuaType.Table)
            {
                lua.PushString(".type");
                if (lua.RawGet(idx) == LuaType.Number)
                {
                    type = TypeOf(lua.ToInteger(-1));
                }
                lua.Pop(1);
                return null;
            }
            object o = ToObject(lua, idx);
            type = o?.GetType();
            return o;
        }

        /// <summary>Pushes o as a userdata with the metatable of its nearest registered type; one userdata per live object.</summary>
        internal void PushObject(Lua lua, object o)
        {
            bool shared = !o.GetType().IsValueType;
            if (shared && m_objIndex.TryGetValue(o, out int old))
            {
                lua.RawGetInteger(LuaRegistry.Index, m_refs[R_UBOX]);
                LuaType found = lua.RawGetInteger(-1, old);
                lua.Remove(-2);
                if (found == LuaType.UserData)
                {
                    return;
                }
                lua.Pop(1);
            }
            int meta = NearestMeta(lua, o.GetType());
            int slot = m_free.Count > 0 ? m_free.Pop() : m_objs.Count;
            if (slot == m_objs.Count)
            {
                m_objs.Add(null);
            }
            m_objs[slot] = o;
            if (shared)
            {
                m_objIndex[o] = slot;
            }
            Marshal.WriteInt32(lua.NewUserData(4), slot);
            lua.RawGetInteger(LuaRegistry.Index, meta);
            lua.SetMetaTable(-2);
            if (shared)
            {
                lua.RawGetInteger(LuaRegistry.Index, m_refs[R_UBOX]);
                lua.PushCopy(-2);
                lua.RawSetInteger(-2, slot);
                lua.Pop(1);
            }
        }

        /// <summary>Replaces the value on top with a proxy table: t[k] calls get(obj, k), t[k] = v calls set(obj, k, v).</summary>
        internal void BindThis(Lua lua, LuaCSFunction get, LuaCSFunction set)
        {
            lua.NewTable();
            lua.PushString(".obj");
            lua.PushCopy(-3);
            lua.RawSet(-3);
            lua.PushString(".get");
            PushWrapped(lua, get);
            lua.RawSet(-3);
            lua.PushString(".set");
            PushWrapped(lua, set);
            lua.RawSet(-3);
            lua.RawGetInteger(LuaRegistry.Index, m_refs[R_THIS]);
            lua.SetMetaTable(-2);
            lua.Remove(-2);
        }

        /// <summary>A wrapped function that calls the C# members called name of type, chosen by the arguments.</summary>
        internal void PushInvoker(Lua lua, Type type, string name)
        {
            if (!m_invokers.TryGetValue((type, name), out int r))
            {
                PushClosure(lua, p => LuaReflect.Invoke(p, type, name), 0);
                lua.PushCopy(-1);
                m_invokers[(type, name)] = lua.Ref(LuaRegistry.Index);
                return;
            }
            lua.RawGetInteger(LuaRegistry.Index, r);
        }

        private void Run(LuaStatus loaded)
        {
            int top = m_lua.GetTop() - 1;
            if (loaded == LuaStatus.OK)
            {
                PushTraceback(m_lua);
                m_lua.Insert(-2);
                loaded = m_lua.PCall(0, 0, top + 1);
            }
            if (loaded != LuaStatus.OK)
            {
                string msg = m_lua.ToString(-1, false);
                m_lua.SetTop(top);
                throw new LuaException(msg);
            }
            m_lua.SetTop(top);
        }

        private object GetPath(string name)
        {
            int top = m_lua.GetTop();
            m_lua.RawGetInteger(LuaRegistry.Index, m_refs[R_GETPATH]);
            m_lua.PushString(name);
            object o = m_lua.PCall(1, 1, 0) == LuaStatus.OK ? ToLua.ToObject(m_lua.Handle, -1) : null;
            m_lua.SetTop(top);
            return o;
        }

        private void Require(Lua lua, string name)
        {
            int top = lua.GetTop();
            lua.GetGlobal("require");
            lua.PushString(name);
            if (lua.PCall(1, 0, 0) != LuaStatus.OK)
            {
                string msg = lua.ToString(-1, false);
                lua.SetTop(top);
                throw new LuaException(msg);
            }
        }

        private void SetPackagePath()
        {
            m_lua.GetGlobal("package");
            m_lua.PushString(string.Join(";", m_paths.Select(p => p + "?.lua")));
            m_lua.SetField(-2, "path");
            m_lua.Pop(1);
        }

        /// <summary>Default metamethods and the type id on the table on top, whose own metatable serves static access.</summary>
        private void InitMeta(Lua lua, Type t)
        {
            for (int i = 0; i < s_metaFields.Length; i++)
            {
                lua.PushString(s_metaFields[i]);
                lua.RawGetInteger(LuaRegistry.Index, m_refs[s_metaRefs[i]]);
                lua.RawSet(-3);
            }
            lua.PushString(".type");
            lua.PushInteger(m_types.Count);
            lua.RawSet(-3);
            m_types.Add(t);
            lua.RawGetInteger(LuaRegistry.Index, m_refs[R_STATIC]);
            lua.SetMetaTable(-2);
        }

        private void SetAccessor(Lua lua, string table, string name, LuaCSFunction fn)
        {
            if (fn == null)
            {
                return;
            }
            lua.PushString(table);
            if (lua.RawGet(-2) != LuaType.Table)
            {
                lua.Pop(1);
                lua.NewTable();
                lua.PushString(table);
                lua.PushCopy(-2);
                lua.RawSet(-4);
            }
            lua.PushString(name);
            PushWrapped(lua, fn);
            lua.RawSet(-3);
            lua.Pop(1);
        }

        private void PushWrapped(Lua lua, LuaCSFunction fn)
        {
            if (m_wrapped.TryGetValue(fn, out int r))
            {
                lua.RawGetInteger(LuaRegistry.Index, r);
                return;
            }
            PushClosure(lua, new KeraLua.LuaFunction(fn), 0);
            lua.PushCopy(-1);
            m_wrapped[fn] = lua.Ref(LuaRegistry.Index);
        }

        /// <summary>Pushes wrap(f), or wrapnew(f, cls) when cls (a stack index) is given.</summary>
        private void PushClosure(Lua lua, KeraLua.LuaFunction f, int cls)
        {
            m_keep.Add(f);
            lua.RawGetInteger(LuaRegistry.Index, m_refs[cls == 0 ? R_WRAP : R_WRAPNEW]);
            lua.PushCFunction(f);
            if (cls != 0)
            {
                lua.PushCopy(cls);
            }
            lua.PCall(cls == 0 ? 1 : 2, 1, 0);
        }

        /// <summary>The metatable of the nearest registered type of t, loading a preloaded one on the way.</summary>
        private int NearestMeta(Lua lua, Type t)
        {
            if (m_nearest.TryGetValue(t, out int r))
            {
                return r;
            }
            Type c = t;
            while (!m_bases.ContainsKey(c))
            {
                if (m_preload.Remove(c, out string name))
                {
                    Require(lua, name);
                    continue;
                }
                c = c.BaseType ?? typeof(object);
            }
            return m_nearest[t] = m_metas[c];
        }

        /// <summary>base(typeId): the metatable of the declared (else CLR) base, skipping unregistered types.</summary>
        private static int Base(IntPtr L)
        {
            try
            {
                LuaState s = Find(L);
                Lua lua = LuaOf(L);
                if (!lua.IsInteger(1))
                {
                    return 0;
                }
                Type c = s.TypeOf(lua.ToInteger(1));
                if (c == typeof(object))
                {
                    return 0;
                }
                do
                {
                    c = s.m_bases.TryGetValue(c, out Type b) && b != null ? b : c.BaseType ?? typeof(object);
                }
                while (!s.m_bases.ContainsKey(c));
                lua.RawGetInteger(LuaRegistry.Index, s.m_metas[c]);
                return 1;
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(L, e);
            }
        }

        /// <summary>__gc: frees the object's slot.</summary>
        private static int Collect(IntPtr L)
        {
            try
            {
                LuaState s = Find(L);
                if (!s.IsClosed)
                {
                    int slot = Marshal.ReadInt32(LuaOf(L).ToUserData(1));
                    object o = s.m_objs[slot];
                    s.m_objs[slot] = null;
                    s.m_free.Push(slot);
                    if (o != null && s.m_objIndex.TryGetValue(o, out int cur) && cur == slot)
                    {
                        s.m_objIndex.Remove(o);
                    }
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogException(e);
            }
            return 0;
        }
    }
}
