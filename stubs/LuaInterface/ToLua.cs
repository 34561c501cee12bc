// Stand-in for the tolua runtime (LuaInterface): value conversion between Lua and C# (ToLua, TypeChecker).
using System;
using System.Globalization;
using KeraLua;

namespace LuaInterface
{
    /// <summary>
    /// Lua to C#: nil is null, booleans are bool, numbers are double, strings are string, tables LuaTable,
    /// functions LuaFunction, our userdata the C# object. C# to Lua: the reverse; any other object (enums,
    /// structs and delegates too) is a userdata.
    /// </summary>
    public static class ToLua
    {
        /// <summary>Builds a delegate of a type from a Lua function (and self table); set by the game (DelegateFactory).</summary>
        public static Func<Type, LuaFunction, LuaTable, Delegate> DelegateMaker;

        public static void Push(IntPtr L, object o)
        {
            Lua lua = LuaState.LuaOf(L);
            switch (o)
            {
                case null:
                    lua.PushNil();
                    break;
                case string s:
                    lua.PushString(s);
                    break;
                case bool b:
                    lua.PushBoolean(b);
                    break;
                case LuaBaseRef r:
                    r.Push(lua);
                    break;
                case double or float or decimal:
                    LuaDLL.PushNumber(lua, Convert.ToDouble(o, CultureInfo.InvariantCulture));
                    break;
                case ulong u:
                    // A ulong above long.MaxValue wraps to a negative Lua integer, so
                    // ulong.MaxValue arrives as -1. tolua itself pushes 64-bit integers as its own
                    // uint64 values instead.
                    lua.PushInteger(unchecked((long)u));
                    break;
                case IConvertible when o.GetType().IsPrimitive:
                    lua.PushInteger(Convert.ToInt64(o, CultureInfo.InvariantCulture));
                    break;
                case UnityEngine.Object uo when uo == null:
                    lua.PushNil();
                    break;
                default:
                    LuaState.Find(L).PushObject(lua, o);
                    break;
            }
        }

        public static void PushObject(IntPtr L, object o)
        {
            if (o == null)
            {
                LuaState.LuaOf(L).PushNil();
            }
            else
            {
                LuaState.Find(L).PushObject(LuaState.LuaOf(L), o);
            }
        }

        public static void PushValue(IntPtr L, ValueType v)
        {
            PushObject(L, v);
        }

        public static object ToObject(IntPtr L, int idx)
        {
            Lua lua = LuaState.LuaOf(L);
            switch (lua.Type(idx))
            {
                case LuaType.Boolean:
                    return lua.ToBoolean(idx);
                case LuaType.Number:
                    return lua.ToNumber(idx);
                case LuaType.String:
                    return lua.ToString(idx, false);
                case LuaType.Table:
                    return new LuaTable(LuaState.Find(L), lua, idx);
                case LuaType.Function:
                    return new LuaFunction(LuaState.Find(L), lua, idx);
                case LuaType.UserData:
                    return LuaState.Find(L).ToObject(lua, idx);
                default:
                    return null;
            }
        }

        /// <summary>A string or number as text; anything else is null.</summary>
        public static string ToString(IntPtr L, int idx)
        {
            Lua lua = LuaState.LuaOf(L);
            switch (lua.Type(idx))
            {
                case LuaType.String:
                    return lua.ToString(idx, false);
                case LuaType.Number:
                    return lua.IsInteger(idx) ? lua.ToInteger(idx).ToString(CultureInfo.InvariantCulture) : lua.ToNumber(idx).ToString("R", CultureInfo.InvariantCulture);
                default:
                    return null;
            }
        }

        public static object[] ToParamsObject(IntPtr L, int idx, int count)
        {
            object[] r = new object[Math.Max(count, 0)];
            for (int i = 0; i < r.Length; i++)
            {
                r[i] = ToObject(L, idx + i);
            }
            return r;
        }

        public static LuaFunction ToLuaFunction(IntPtr L, int idx)
        {
            return LuaState.LuaOf(L).Type(idx) == LuaType.Function ? (LuaFunction)ToObject(L, idx) : null;
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int idx)
        {
            return ToLuaFunction(L, idx) ?? throw LuaDLL.ArgError(LuaState.LuaOf(L), idx, "function");
        }

        public static LuaTable CheckLuaTable(IntPtr L, int idx)
        {
            return LuaState.LuaOf(L).Type(idx) == LuaType.Table ? (LuaTable)ToObject(L, idx) : throw LuaDLL.ArgError(LuaState.LuaOf(L), idx, "table");
        }

        /// <summary>A string, or null for nil.</summary>
        public static string CheckString(IntPtr L, int idx)
        {
            Lua lua = LuaState.LuaOf(L);
            LuaType t = lua.Type(idx);
            if (t == LuaType.String || t == LuaType.Nil || t == LuaType.None)
            {
                return ToString(L, idx);
            }
            throw LuaDLL.ArgError(lua, idx, "string");
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaState.LuaOf(L).GetTop();
            if (n != count)
            {
                throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
            }
        }

        /// <summary>The value at idx as type t (nil gives null); throws when it cannot be one.</summary>
        public static object CheckObject(IntPtr L, int idx, Type t)
        {
            object v = ToObject(L, idx);
            if (v == null || TryChange(v, t, out v))
            {
                return v;
            }
            throw LuaDLL.ArgError(LuaState.LuaOf(L), idx, t.FullName);
        }

        public static object CheckUnityObject(IntPtr L, int idx, Type t)
        {
            return CheckObject(L, idx, t);
        }

        public static T[] CheckNumberArray<T>(IntPtr L, int idx)
        {
            return (T[])CheckObject(L, idx, typeof(T[]));
        }

        public static string[] CheckStringArray(IntPtr L, int idx)
        {
            return (string[])CheckObject(L, idx, typeof(string[]));
        }

        /// <summary>A Lua string's raw bytes, or a byte[] object.</summary>
        public static byte[] CheckByteBuffer(IntPtr L, int idx)
        {
            Lua lua = LuaState.LuaOf(L);
            return lua.Type(idx) == LuaType.String ? lua.ToBuffer(idx, false) : (byte[])CheckObject(L, idx, typeof(byte[]));
        }

        /// <summary>__tostring: the C# ToString of argument 1.</summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            try
            {
                object o = ToObject(L, 1);
                LuaState.LuaOf(L).PushString(o == null ? "nil" : o.ToString());
                return 1;
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(L, e);
            }
        }

        /// <summary>Converts a value read by ToObject to t; nil gives t's default. Throws InvalidCastException.</summary>
        public static object ChangeType(object v, Type t)
        {
            if (v == null)
            {
                return t.IsValueType && t != typeof(void) ? Activator.CreateInstance(t) : null;
            }
            if (TryChange(v, t, out object r))
            {
                return r;
            }
            throw new InvalidCastException("cannot convert " + v.GetType().Name + " to " + t.FullName);
        }

        internal static bool TryChange(object v, Type t, out object r)
        {
            r = v;
            if (v == null)
            {
                return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
            }
            if (t.IsInstanceOfType(v))
            {
                return true;
            }
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            if (v is double d)
            {
                if (u.IsEnum)
                {
                    r = Enum.ToObject(u, (long)d);
                }
                else if (u == typeof(float) || u == typeof(decimal))
                {
                    r = Convert.ChangeType(d, u, CultureInfo.InvariantCulture);
                }
                else if (u == typeof(char))
                {
                    r = (char)(int)d;
                }
                else if (u.IsPrimitive && u != typeof(bool) && u != typeof(IntPtr) && u != typeof(UIntPtr))
                {
                    r = Convert.ChangeType(Math.Truncate(d), u, CultureInfo.InvariantCulture);
                }
                else
                {
                    return false;
                }
                return true;
            }
            if (v is LuaFunction f && typeof(Delegate).IsAssignableFrom(t) && DelegateMaker != null)
            {
                r = DelegateMaker(t, f, null);
                return true;
            }
            if (v is LuaTable tb && t.IsArray)
            {
                object[] items = tb.ToArray();
                Array a = Array.CreateInstance(t.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++)
                {
                    if (!TryChange(items[i], a.GetType().GetElementType(), out object e))
                    {
                        return false;
                    }
                    a.SetValue(e, i);
                }
                r = a;
                return true;
            }
            if (v is LuaTable cls && t == typeof(Type) && cls[".type"] is double id)
            {
                r = cls.State.TypeOf((long)id);
                return true;
            }
            return false;
        }
    }

    public static class TypeChecker
    {
        public static bool CheckTypes(IntPtr L, int pos, params Type[] types)
        {
            for (int i = 0; i < types.Length; i++)
            {
                if (!CheckType(L, pos + i, types[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>Whether the value at pos can be passed as t: nil fits a reference type, a function a delegate.</summary>
        public static bool CheckType(IntPtr L, int pos, Type t)
        {
            Lua lua = LuaState.LuaOf(L);
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            switch (lua.Type(pos))
            {
                case LuaType.None:
                case LuaType.Nil:
                    return !t.IsValueType || u != t;
                case LuaType.Number:
                    return t == typeof(object) || u.IsEnum || u == typeof(decimal) || u.IsPrimitive && u != typeof(bool);
                case LuaType.String:
                    return t.IsAssignableFrom(typeof(string)) || t == typeof(byte[]);
                case LuaType.Boolean:
                    return u == typeof(bool) || t == typeof(object);
                case LuaType.Function:
                    return t == typeof(LuaFunction) || t == typeof(object) || typeof(Delegate).IsAssignableFrom(t);
                case LuaType.Table:
                    return t == typeof(LuaTable) || t == typeof(object) || t.IsArray || t == typeof(Type);
                case LuaType.UserData:
                    object o = LuaState.Find(L).ToObject(lua, pos);
                    return o == null ? !t.IsValueType : u.IsInstanceOfType(o);
                default:
                    return t == typeof(object);
            }
        }
    }
}
