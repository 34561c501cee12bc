/// <summary>
/// Exposes the static members of CommonResourceDefine to Lua through ToLua. Register binds each Lua
/// name to one of the callbacks below, and Lua then calls them with arguments on its stack. Each
/// callback checks its arguments, calls the matching static member, pushes any result and returns
/// how many values it pushed. Caught exceptions are turned into Lua errors by toluaL_exception.
/// Register must run on a LuaState before Lua code uses these names, with BeginClass opening the
/// registrations and EndClass closing them.
/// </summary>
public class CommonResourceDefineWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Declares the class to Lua with System.Object as its base; every RegFunction and RegVar
		// call up to EndClass attaches to this class.
		L.BeginClass(typeof(CommonResourceDefine), typeof(System.Object));
		L.RegFunction("DefineCommonResources", DefineCommonResources);
		L.RegFunction("AddDefine", AddDefine);
		L.RegFunction("RemoveDefine", RemoveDefine);
		L.RegFunction("ClearAllDefines", ClearAllDefines);
		// New maps to the constructor wrapper, so Lua creates instances by calling
		// CommonResourceDefine.New().
		L.RegFunction("New", _CreateCommonResourceDefine);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// commonResources is exposed as a read-write variable backed by the getter and setter
		// below.
		L.RegVar("commonResources", get_commonResources, set_commonResources);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateCommonResourceDefine(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only the zero-argument form is accepted; for example, New(1) sees count 1 and raises
			// a Lua error.
			if (count == 0)
			{
				CommonResourceDefine obj = new CommonResourceDefine();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: CommonResourceDefine.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DefineCommonResources(System.IntPtr L)
	{
		try
		{
			// Raises a Lua error if Lua passed any arguments.
			LuaInterface.ToLua.CheckArgsCount(L, 0);

			CommonResourceDefine.DefineCommonResources();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddDefine(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Stack slot 1 must hold a string; the check raises an error otherwise.
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);

			CommonResourceDefine.AddDefine(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveDefine(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);

			CommonResourceDefine.RemoveDefine(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ClearAllDefines(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);

			CommonResourceDefine.ClearAllDefines();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_commonResources(System.IntPtr L)
	{
		try
		{
			// Pushes the static list as a Lua object; returning 1 tells Lua that one value is on
			// the stack.
			LuaInterface.ToLua.PushObject(L, CommonResourceDefine.commonResources);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_commonResources(System.IntPtr L)
	{
		try
		{
			// The new value is read from slot 2 and assigned directly to the static field, so it
			// replaces the list for all later readers.
			System.Collections.Generic.List<Engine.Resource> arg0 = (System.Collections.Generic.List<Engine.Resource>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<Engine.Resource>));
			CommonResourceDefine.commonResources = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
