// Stand-in for the tolua runtime (LuaInterface): the raw stack API over KeraLua, the callback delegate and Debugger.
using System;
using System.Globalization;
using KeraLua;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr L);

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type t) { }
    }

    public enum LuaTypes
    {
        LUA_TNONE = -1, LUA_TNIL, LUA_TBOOLEAN, LUA_TLIGHTUSERDATA, LUA_TNUMBER, LUA_TSTRING,
        LUA_TTABLE, LUA_TFUNCTION, LUA_TUSERDATA, LUA_TTHREAD
    }

    /// <summary>A Lua error seen from C#: a failed script, or a C# call given wrong arguments.</summary>
    public class LuaException : Exception
    {
        public LuaException(string msg) : base(msg) { }
    }

    /// <summary>
    /// Stack functions called by the wraps. None of them raises a Lua error: the check functions throw
    /// LuaException, and luaL_throw / toluaL_exception leave an error marker that the Lua-side wrapper of
    /// every registered function turns into error(msg), so no longjmp crosses managed frames.
    /// </summary>
    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr L) => LuaState.LuaOf(L).GetTop();
        public static LuaTypes lua_type(IntPtr L, int idx) => (LuaTypes)LuaState.LuaOf(L).Type(idx);
        public static bool lua_toboolean(IntPtr L, int idx) => LuaState.LuaOf(L).ToBoolean(idx);
        public static double lua_tonumber(IntPtr L, int idx) => LuaState.LuaOf(L).ToNumber(idx);
        public static void lua_pushvalue(IntPtr L, int idx) => LuaState.LuaOf(L).PushCopy(idx);
        public static void lua_pushboolean(IntPtr L, bool b) => LuaState.LuaOf(L).PushBoolean(b);
        public static void lua_pushinteger(IntPtr L, long n) => LuaState.LuaOf(L).PushInteger(n);
        public static void lua_pushnumber(IntPtr L, double n) => PushNumber(LuaState.LuaOf(L), n);
        public static void tolua_pushint64(IntPtr L, long n) => LuaState.LuaOf(L).PushInteger(n);

        public static void lua_pushstring(IntPtr L, string s)
        {
            Lua lua = LuaState.LuaOf(L);
            if (s == null) lua.PushNil(); else lua.PushString(s);
        }

        public static double luaL_checknumber(IntPtr L, int idx)
        {
            Lua lua = LuaState.LuaOf(L);
            if (!lua.IsNumber(idx)) throw ArgError(lua, idx, "number");
            return lua.ToNumber(idx);
        }

        public static bool luaL_checkboolean(IntPtr L, int idx)
        {
            Lua lua = LuaState.LuaOf(L);
            if (lua.Type(idx) != LuaType.Boolean) throw ArgError(lua, idx, "boolean");
            return lua.ToBoolean(idx);
        }

        public static long tolua_checkint64(IntPtr L, int idx)
        {
            Lua lua = LuaState.LuaOf(L);
            if (lua.IsInteger(idx)) return lua.ToInteger(idx);
            return (long)luaL_checknumber(L, idx);
        }

        /// <summary>Pushes the error marker and the message; the returned count hands both to the Lua wrapper.</summary>
        public static int luaL_throw(IntPtr L, string msg)
        {
            Lua lua = LuaState.LuaOf(L);
            LuaState.Find(L).PushMarker(lua);
            lua.PushString(msg ?? "error");
            return 2;
        }

        public static int toluaL_exception(IntPtr L, Exception e, string msg = null)
        {
            if (e is System.Reflection.TargetInvocationException && e.InnerException != null) e = e.InnerException;
            return luaL_throw(L, msg ?? e.Message);
        }

        /// <summary>Replaces the value on top with a proxy whose indexing goes to get(obj, key) and set(obj, key, value).</summary>
        public static void tolua_bindthis(IntPtr L, LuaCSFunction get, LuaCSFunction set)
        {
            LuaState.Find(L).BindThis(LuaState.LuaOf(L), get, set);
        }

        /// <summary>Whole numbers go in as Lua integers so they print as tolua's numbers did (3, not 3.0).</summary>
        internal static void PushNumber(Lua lua, double n)
        {
            if (Math.Floor(n) == n && Math.Abs(n) < 9007199254740992.0) lua.PushInteger((long)n); else lua.PushNumber(n);
        }

        internal static LuaException ArgError(Lua lua, int idx, string expected)
        {
            return new LuaException(string.Format(CultureInfo.InvariantCulture, "bad argument #{0} ({1} expected, got {2})", idx, expected, lua.TypeName(idx)));
        }
    }

    /// <summary>tolua's logger, writing to the engine's console.</summary>
    public static class Debugger
    {
        public static void Log(string msg, params object[] args) => UnityEngine.Debug.Log(Format(msg, args));
        public static void LogWarning(string msg, params object[] args) => UnityEngine.Debug.LogWarning(Format(msg, args));
        public static void LogError(string msg, params object[] args) => UnityEngine.Debug.LogError(Format(msg, args));

        private static string Format(string msg, object[] args) => args == null || args.Length == 0 ? msg : string.Format(msg, args);
    }
}
