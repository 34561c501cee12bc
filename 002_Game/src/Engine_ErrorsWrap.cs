/// <summary>
/// Makes Engine.Errors usable from Lua through ToLua: Register binds the class, and each callback
/// reads its arguments from the Lua stack, calls the static Engine.Errors method of the same name
/// and pushes the result. Apart from New, the bound methods are static, so scripts call them with a
/// dot and argument 1 is the first real parameter, not a self object. ErrorAlert, ErrorTips and
/// GetError all take a UInt32 and a List&lt;string&gt;, and exceptions from any of them are raised
/// as Lua errors.
/// </summary>
public class Engine_ErrorsWrap
{
	public Engine_ErrorsWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Engine.Errors), typeof(object), null);
		L.RegFunction("ParseErrors", new LuaInterface.LuaCSFunction(ParseErrors));
		L.RegFunction("ErrorAlert", new LuaInterface.LuaCSFunction(ErrorAlert));
		L.RegFunction("ErrorTips", new LuaInterface.LuaCSFunction(ErrorTips));
		L.RegFunction("GetError", new LuaInterface.LuaCSFunction(GetError));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateEngine_Errors));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateEngine_Errors(System.IntPtr L)
	{
		try
		{
			// Only New() with no arguments is accepted; New(x) falls through to the Lua error
			// below.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Engine.Errors obj = new Engine.Errors();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Engine.Errors.New");
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ParseErrors(System.IntPtr L)
	{
		try
		{
			// Zero arguments are required, so a colon call such as Engine.Errors:ParseErrors(),
			// which passes the class as argument 1, fails this count check.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			Engine.Errors.ParseErrors();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ErrorAlert(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Argument 1 is a Lua number converted to UInt32, and argument 2 is checked as a
			// List<string> object.
			System.UInt32 arg0 = (System.UInt32)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			System.Collections.Generic.List<System.String> arg1 = (System.Collections.Generic.List<System.String>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<System.String>));
			bool o = Engine.Errors.ErrorAlert(arg0, arg1);
			// The bool result becomes the only Lua return value.
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ErrorTips(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.UInt32 arg0 = (System.UInt32)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			System.Collections.Generic.List<System.String> arg1 = (System.Collections.Generic.List<System.String>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<System.String>));
			bool o = Engine.Errors.ErrorTips(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetError(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.UInt32 arg0 = (System.UInt32)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			System.Collections.Generic.List<System.String> arg1 = (System.Collections.Generic.List<System.String>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<System.String>));
			// Unlike the two methods above, GetError returns a string, which is pushed as a Lua
			// string.
			string o = Engine.Errors.GetError(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
