/// <summary>
/// Exposes Engine.EventDispatcher to Lua. Register binds each Lua-visible name to a static
/// callback. Each callback reads its arguments from the Lua stack at L, calls the matching
/// dispatcher method, pushes any result, and returns how many values it pushed. Exceptions thrown
/// on the C# side are caught in every callback and passed to toluaL_exception, so they surface in
/// Lua as errors instead of escaping the native callback. Lua code can only reach these functions
/// after Register has run.
/// </summary>
public class Engine_EventDispatcherWrap
{
	public static void Register(LuaInterface.LuaState L)
    {
		// BeginClass opens the class being described, with System.Object as its base. Every
		// RegFunction call must come before EndClass, which closes it.
		L.BeginClass(typeof(Engine.EventDispatcher), typeof(System.Object));
		L.RegFunction("AddEventListener", new LuaInterface.LuaCSFunction(AddEventListener));
		L.RegFunction("RemoveEventListener", new LuaInterface.LuaCSFunction(RemoveEventListener));
		L.RegFunction("RemoveEventListeners", new LuaInterface.LuaCSFunction(RemoveEventListeners));
		L.RegFunction("LuaDispatch", new LuaInterface.LuaCSFunction(LuaDispatch));
		L.RegFunction("Dispatch", new LuaInterface.LuaCSFunction(Dispatch));
		L.RegFunction("HasEventListener", new LuaInterface.LuaCSFunction(HasEventListener));
		// Lua calls EventDispatcher.New to build an instance through the constructor wrapper
		// below.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateEngine_EventDispatcher));
		// Gives instances a __tostring metamethod, so Lua's tostring works on them.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateEngine_EventDispatcher(System.IntPtr L)
	{
		try
		{
			// lua_gettop returns the number of values on the stack, which here is the number of
			// arguments passed.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only the parameterless constructor is bound, so passing any argument raises a Lua
			// error.
			if (count == 0)
			{
				Engine.EventDispatcher obj = new Engine.EventDispatcher();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Engine.EventDispatcher.New");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two overloads take three arguments each, so they are told apart by type checks, in order.
	/// The EventCallback check is tried first, and the LuaFunction overload is used only when it
	/// fails.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddEventListener(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(Engine.EventDispatcher), typeof(string), typeof(Engine.EventCallback)))
			{
				Engine.EventDispatcher obj = (Engine.EventDispatcher)LuaInterface.ToLua.ToObject(L, 1);
				string arg0 = LuaInterface.ToLua.ToString(L, 2);
				Engine.EventCallback arg1 = null;
				LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type(L, 3);

				// A value in slot 3 that is not a Lua function is taken as an existing
				// EventCallback object and cast directly.
				if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)
				{
					 arg1 = (Engine.EventCallback)LuaInterface.ToLua.ToObject(L, 3);
				}
				else
				{
					LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 3);
					// A raw Lua function is wrapped by DelegateFactory into a new EventCallback
					// delegate, so the dispatcher stores a C# delegate.
					arg1 = DelegateFactory.CreateDelegate(typeof(Engine.EventCallback), func) as Engine.EventCallback;
				}

				obj.AddEventListener(arg0, arg1);
				// Returning 0 tells Lua that no values were pushed.
				return 0;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(Engine.EventDispatcher), typeof(string), typeof(LuaInterface.LuaFunction)))
			{
				Engine.EventDispatcher obj = (Engine.EventDispatcher)LuaInterface.ToLua.ToObject(L, 1);
				string arg0 = LuaInterface.ToLua.ToString(L, 2);
				LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.ToLuaFunction(L, 3);
				obj.AddEventListener(arg0, arg1);
				return 0;
			}
			else
			{
				// This is reached when the count is not 3 or neither type check passes.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: Engine.EventDispatcher.AddEventListener");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Argument handling mirrors AddEventListener step for step, so a listener is converted the
	/// same way when it is removed as when it was added.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveEventListener(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(Engine.EventDispatcher), typeof(string), typeof(Engine.EventCallback)))
			{
				Engine.EventDispatcher obj = (Engine.EventDispatcher)LuaInterface.ToLua.ToObject(L, 1);
				string arg0 = LuaInterface.ToLua.ToString(L, 2);
				Engine.EventCallback arg1 = null;
				LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type(L, 3);

				if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)
				{
					 arg1 = (Engine.EventCallback)LuaInterface.ToLua.ToObject(L, 3);
				}
				else
				{
					LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 3);
					arg1 = DelegateFactory.CreateDelegate(typeof(Engine.EventCallback), func) as Engine.EventCallback;
				}

				obj.RemoveEventListener(arg0, arg1);
				return 0;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(Engine.EventDispatcher), typeof(string), typeof(LuaInterface.LuaFunction)))
			{
				Engine.EventDispatcher obj = (Engine.EventDispatcher)LuaInterface.ToLua.ToObject(L, 1);
				string arg0 = LuaInterface.ToLua.ToString(L, 2);
				LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.ToLuaFunction(L, 3);
				obj.RemoveEventListener(arg0, arg1);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: Engine.EventDispatcher.RemoveEventListener");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveEventListeners(System.IntPtr L)
	{
		try
		{
			// Exactly two arguments are required: the dispatcher and the event name. CheckObject
			// and CheckString raise errors on wrong types, and the catch below forwards them.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Engine.EventDispatcher obj = (Engine.EventDispatcher)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.EventDispatcher));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.RemoveEventListeners(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaDispatch(System.IntPtr L)
	{
		try
		{
			// LuaDispatch is variadic. Everything after the dispatcher and the name is packed into
			// an object array. For example, (dispatcher, "hit", 5, "x") gives count 4, and
			// ToParamsObject(L, 3, 2) collects 5 and "x". With only two arguments, the count
			// passed is 0.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			Engine.EventDispatcher obj = (Engine.EventDispatcher)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.EventDispatcher));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			object[] args = LuaInterface.ToLua.ToParamsObject(L, 3, count - 2);
			obj.LuaDispatch(arg0, args);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Dispatch(System.IntPtr L)
	{
		try
		{
			// Unlike LuaDispatch, Dispatch takes no payload, only the event name.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Engine.EventDispatcher obj = (Engine.EventDispatcher)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.EventDispatcher));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.Dispatch(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int HasEventListener(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Engine.EventDispatcher obj = (Engine.EventDispatcher)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.EventDispatcher));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			bool o = obj.HasEventListener(arg0);
			// The boolean result is pushed as the single return value, which is why the method
			// returns 1.
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
