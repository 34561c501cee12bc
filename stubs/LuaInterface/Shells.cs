// Stand-in for the tolua runtime (LuaInterface) over KeraLua: type shells, filled in by the files beside this one.
using System;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr L);
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute { public MonoPInvokeCallbackAttribute(Type t) { } }
    public class LuaState : IDisposable { public void Dispose() { } }
    public class LuaBaseRef : IDisposable { public void Dispose() { } }
    public class LuaFunction : LuaBaseRef { }
    public class LuaTable : LuaBaseRef { }
    public static class LuaDLL { }
    public static class ToLua { }
    public static class TypeChecker { }
    public static class Debugger { }
}
