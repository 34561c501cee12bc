// Stand-in for the tolua runtime (LuaInterface): C# members that no wrap registers, reached by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using KeraLua;

namespace LuaInterface
{
    /// <summary>
    /// The last step of a class lookup: public fields, properties and methods (instance and static, inherited)
    /// of the object's runtime type, or of the class for a class table. Overloads are chosen by the Lua
    /// arguments: the candidates whose parameters all accept them, the one with the most typed (non-object)
    /// parameters first. "New" on a class table calls a constructor.
    /// </summary>
    internal static class LuaReflect
    {
        private const BindingFlags Flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
        private static readonly Dictionary<(Type, string), MemberInfo> s_members = new Dictionary<(Type, string), MemberInfo>();
        private static readonly Dictionary<(Type, string), MethodBase[]> s_methods = new Dictionary<(Type, string), MethodBase[]>();

        /// <summary>rget(o, key): a field or property value, a method caller, or nothing.</summary>
        internal static int Get(IntPtr L)
        {
            try
            {
                Lua lua = LuaState.LuaOf(L);
                LuaState s = LuaState.Find(L);
                object o = s.Target(lua, 1, out Type type);
                if (type == null)
                {
                    return 0;
                }
                if (lua.Type(2) == LuaType.Number)
                {
                    if (o is IList list)
                    {
                        ToLua.Push(L, list[(int)lua.ToNumber(2)]);
                        return 1;
                    }
                    return 0;
                }
                string name = lua.Type(2) == LuaType.String ? lua.ToString(2, false) : null;
                // tolua reaches C# members through its generated wraps, or through its reflection
                // module when a script loads it explicitly, so a member found here by reflection
                // alone is not reached this way under tolua.
                switch (name == null ? null : Member(type, name))
                {
                    case FieldInfo f:
                        ToLua.Push(L, f.GetValue(o));
                        return 1;
                    case PropertyInfo p:
                        ToLua.Push(L, p.GetValue(o));
                        return 1;
                    case MethodInfo _:
                        s.PushInvoker(lua, type, name);
                        return 1;
                }
                if (name == "New" && o == null)
                {
                    s.PushInvoker(lua, type, name);
                    return 1;
                }
                return 0;
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(L, e);
            }
        }

        /// <summary>rset(o, key, value): assigns a writable field or property, or a list element.</summary>
        internal static int Set(IntPtr L)
        {
            try
            {
                Lua lua = LuaState.LuaOf(L);
                object o = LuaState.Find(L).Target(lua, 1, out Type type);
                string name = lua.Type(2) == LuaType.String ? lua.ToString(2, false) : null;
                MemberInfo m = type == null || name == null ? null : Member(type, name);
                object v = ToLua.ToObject(L, 3);
                if (m is FieldInfo f && !f.IsInitOnly && !f.IsLiteral)
                {
                    f.SetValue(o, ToLua.ChangeType(v, f.FieldType));
                }
                else if (m is PropertyInfo p && p.CanWrite)
                {
                    p.SetValue(o, ToLua.ChangeType(v, p.PropertyType));
                }
                else if (o is IList list && lua.Type(2) == LuaType.Number)
                {
                    Type item = type.IsArray ? type.GetElementType() : type.GetGenericArguments().FirstOrDefault() ?? typeof(object);
                    list[(int)lua.ToNumber(2)] = ToLua.ChangeType(v, item);
                }
                else
                {
                    throw new LuaException(string.Format("field or property '{0}' does not exist or is read-only in {1}", ToLua.ToString(L, 2), type?.Name));
                }
                return 0;
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(L, e);
            }
        }

        /// <summary>Calls the best-fitting method (or constructor, for "New") named name of type.</summary>
        internal static int Invoke(IntPtr L, Type type, string name)
        {
            try
            {
                Lua lua = LuaState.LuaOf(L);
                int n = lua.GetTop();
                object self = LuaState.Find(L).ToObject(lua, 1);
                MethodBase best = null;
                int bestScore = -1;
                foreach (MethodBase m in Methods(type, name))
                {
                    bool inst = !m.IsStatic && !m.IsConstructor;
                    int score = inst && !m.DeclaringType.IsInstanceOfType(self) ? -1 : Score(L, m.GetParameters(), inst ? 2 : 1, n);
                    if (score > bestScore)
                    {
                        best = m;
                        bestScore = score;
                    }
                }
                if (best == null)
                {
                    if (name == "New" && type.IsValueType && n == 0)
                    {
                        ToLua.Push(L, Activator.CreateInstance(type));
                        return 1;
                    }
                    throw new LuaException("invalid arguments to method: " + type.Name + "." + name);
                }
                bool isInst = !best.IsStatic && !best.IsConstructor;
                object[] args = Args(L, best.GetParameters(), isInst ? 2 : 1, n);
                object r = best is ConstructorInfo c ? c.Invoke(args) : best.Invoke(isInst ? self : null, args);
                if (best is MethodInfo mi && mi.ReturnType == typeof(void))
                {
                    return 0;
                }
                ToLua.Push(L, r);
                return 1;
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(L, e);
            }
        }

        /// <summary>__eq of C# objects: Equals.</summary>
        internal static int Equal(IntPtr L)
        {
            try
            {
                LuaState.LuaOf(L).PushBoolean(Equals(ToLua.ToObject(L, 1), ToLua.ToObject(L, 2)));
                return 1;
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(L, e);
            }
        }

        /// <summary>__call of C# objects: a delegate is invoked with the Lua arguments.</summary>
        internal static int CallDelegate(IntPtr L)
        {
            try
            {
                Lua lua = LuaState.LuaOf(L);
                object o = LuaState.Find(L).ToObject(lua, 1);
                if (!(o is Delegate d))
                {
                    throw new LuaException("attempt to call a " + (o == null ? "nil" : o.GetType().Name) + " value");
                }
                MethodInfo invoke = d.GetType().GetMethod("Invoke");
                object r = d.DynamicInvoke(Args(L, invoke.GetParameters(), 2, lua.GetTop()));
                if (invoke.ReturnType == typeof(void))
                {
                    return 0;
                }
                ToLua.Push(L, r);
                return 1;
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(L, e);
            }
        }

        /// <summary>typeof(Class): the System.Type of a class table.</summary>
        internal static int TypeOf(IntPtr L)
        {
            try
            {
                LuaState.Find(L).Target(LuaState.LuaOf(L), 1, out Type type);
                ToLua.Push(L, type);
                return 1;
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(L, e);
            }
        }

        private static MemberInfo Member(Type t, string name)
        {
            if (!s_members.TryGetValue((t, name), out MemberInfo m))
            {
                MemberInfo[] all = t.GetMember(name, MemberTypes.Field | MemberTypes.Property | MemberTypes.Method, Flags);
                m = all.FirstOrDefault(x => x is FieldInfo || x is PropertyInfo p && p.GetIndexParameters().Length == 0)
                    ?? all.FirstOrDefault(x => x is MethodInfo);
                s_members[(t, name)] = m;
            }
            return m;
        }

        private static MethodBase[] Methods(Type t, string name)
        {
            if (!s_methods.TryGetValue((t, name), out MethodBase[] ms))
            {
                s_methods[(t, name)] = ms = name == "New"
                    ? t.GetConstructors()
                    : t.GetMethods(Flags).Where(m => m.Name == name && !m.ContainsGenericParameters).ToArray<MethodBase>();
            }
            return ms;
        }

        /// <summary>Parameters before a trailing params array (all of them when there is none).</summary>
        private static int FixedCount(ParameterInfo[] ps, out bool varargs)
        {
            varargs = ps.Length > 0 && ps[ps.Length - 1].IsDefined(typeof(ParamArrayAttribute), false);
            return varargs ? ps.Length - 1 : ps.Length;
        }

        private static Type ParamType(ParameterInfo p)
        {
            return p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType;
        }

        /// <summary>-1 when the Lua arguments first..n do not fit ps, else how well they fit.</summary>
        private static int Score(IntPtr L, ParameterInfo[] ps, int first, int n)
        {
            int fixedCount = FixedCount(ps, out bool varargs);
            int argc = n - first + 1;
            if (argc > fixedCount && !varargs)
            {
                return -1;
            }
            int score = 0;
            for (int i = 0; i < ps.Length; i++)
            {
                Type t = ParamType(ps[i]);
                if (i >= fixedCount)
                {
                    for (int j = first + i; j <= n; j++)
                    {
                        if (!TypeChecker.CheckType(L, j, t.GetElementType()))
                        {
                            return -1;
                        }
                    }
                }
                else if (i >= argc ? !ps[i].HasDefaultValue : !TypeChecker.CheckType(L, first + i, t))
                {
                    return -1;
                }
                else
                {
                    score += t == typeof(object) ? 1 : 2;
                }
            }
            return score;
        }

        private static object[] Args(IntPtr L, ParameterInfo[] ps, int first, int n)
        {
            int fixedCount = FixedCount(ps, out _);
            object[] args = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                Type t = ParamType(ps[i]);
                if (i >= fixedCount)
                {
                    Array rest = Array.CreateInstance(t.GetElementType(), Math.Max(0, n - first - i + 1));
                    for (int j = 0; j < rest.Length; j++)
                    {
                        rest.SetValue(ToLua.ChangeType(ToLua.ToObject(L, first + i + j), t.GetElementType()), j);
                    }
                    args[i] = rest;
                }
                else
                {
                    args[i] = first + i <= n ? ToLua.ChangeType(ToLua.ToObject(L, first + i), t) : ps[i].HasDefaultValue ? Type.Missing : ToLua.ChangeType(null, t);
                }
            }
            return args;
        }
    }
}
