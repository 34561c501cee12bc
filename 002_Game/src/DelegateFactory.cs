using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

/// <summary>
/// Makes C# delegates that call Lua functions. One builder is compiled per delegate type: the delegate
/// boxes its arguments, calls the function (with the self table first when one is bound) and converts the
/// function's first result to the delegate's return type (nil gives the default value). The same Lua
/// function (and self) gives the same delegate again, so a listener added from Lua can be found and removed.
/// </summary>
public static class DelegateFactory
{
	private static readonly Dictionary<Type, Func<LuaInterface.LuaFunction, LuaInterface.LuaTable, Delegate>> s_builders =
		new Dictionary<Type, Func<LuaInterface.LuaFunction, LuaInterface.LuaTable, Delegate>>();
	private static readonly Dictionary<(Type, LuaInterface.LuaFunction, LuaInterface.LuaTable), Delegate> s_delegates =
		new Dictionary<(Type, LuaInterface.LuaFunction, LuaInterface.LuaTable), Delegate>();

	public static Delegate CreateDelegate(Type t, LuaInterface.LuaFunction func)
	{
		return CreateDelegate(t, func, null);
	}

	/// <summary>
	/// A delegate of type t over func. With a self table the Lua function is called as func(self, ...),
	/// so a method-style handler sees its table.
	/// </summary>
	public static Delegate CreateDelegate(Type t, LuaInterface.LuaFunction func, LuaInterface.LuaTable self)
	{
		if (s_delegates.TryGetValue((t, func, self), out Delegate made))
		{
			return made;
		}
		if (!s_builders.TryGetValue(t, out var build))
		{
			MethodInfo invoke = t.GetMethod("Invoke");
			ParameterExpression[] args = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
			ParameterExpression f = Expression.Parameter(typeof(LuaInterface.LuaFunction), "func");
			ParameterExpression s = Expression.Parameter(typeof(LuaInterface.LuaTable), "self");
			Expression body = Expression.Call(typeof(DelegateFactory).GetMethod(nameof(CallLua), BindingFlags.NonPublic | BindingFlags.Static),
				f, s, Expression.NewArrayInit(typeof(object), args.Select(a => Expression.Convert(a, typeof(object)))));
			if (invoke.ReturnType != typeof(void))
			{
				body = Expression.Convert(Expression.Call(typeof(LuaInterface.ToLua).GetMethod(nameof(LuaInterface.ToLua.ChangeType)),
					body, Expression.Constant(invoke.ReturnType)), invoke.ReturnType);
			}
			LambdaExpression inner = Expression.Lambda(t, body, args);
			build = Expression.Lambda<Func<LuaInterface.LuaFunction, LuaInterface.LuaTable, Delegate>>(inner, f, s).Compile();
			s_builders[t] = build;
		}
		return s_delegates[(t, func, self)] = build(func, self);
	}

	private static object CallLua(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, object[] args)
	{
		object[] results = self == null ? func.Call(args) : func.Call(new object[] { self }.Concat(args).ToArray());
		return results.Length > 0 ? results[0] : null;
	}
}
