/// <summary>
/// Exposes Logger to a Lua state. Register declares a Lua class for Logger with four logging
/// functions, a constructor and five static fields exposed as properties, each backed by a static
/// callback that receives the raw Lua state pointer. Every callback reads its arguments from the
/// Lua stack, calls or reads Logger, pushes any result and returns the number of values it pushed.
/// Each callback catches any .NET exception and passes it to toluaL_exception, so the failure is
/// reported to Lua instead of crossing the native boundary.
/// </summary>
public class LoggerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Every Reg call must stay between BeginClass and EndClass, which open and close the class
		// being declared; Logger is registered with System.Object as its base.
		L.BeginClass(typeof(Logger), typeof(System.Object));
		L.RegFunction("Log", Log);
		L.RegFunction("LogError", LogError);
		L.RegFunction("LogWarn", LogWarn);
		L.RegFunction("LogSys", LogSys);
		L.RegFunction("New", _CreateLogger);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each RegVar pairs a getter and a setter, so Lua reads and writes of these names go to
		// the matching static fields on Logger.
		L.RegVar("enableLog", get_enableLog, set_enableLog);
		L.RegVar("enableWarnLog", get_enableWarnLog, set_enableWarnLog);
		L.RegVar("enableErrorLog", get_enableErrorLog, set_enableErrorLog);
		L.RegVar("enableSysLog", get_enableSysLog, set_enableSysLog);
		L.RegVar("record", get_record, set_record);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateLogger(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments on the stack. Only zero arguments is
			// accepted: Logger.New() pushes one new Logger and returns 1, while Logger.New(x)
			// reaches the throw.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Logger obj = new Logger();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Logger.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Log(System.IntPtr L)
	{
		try
		{
			// The call must have exactly one argument, and that argument must be a string;
			// anything else is rejected before Logger.Log runs.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			Logger.Log(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LogError(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// The overloads are tried in order, starting at stack index 1: string plus Exception
			// first, then string plus boolean. For example, LogError("x", true) fails the first
			// check and matches the second. Any other shape, including a lone string, falls
			// through to the throw.
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string), typeof(System.Exception)))
			{
				string arg0 = LuaInterface.ToLua.ToString(L, 1);
				System.Exception arg1 = (System.Exception)LuaInterface.ToLua.ToObject(L, 2);
				Logger.LogError(arg0, arg1);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string), typeof(bool)))
			{
				string arg0 = LuaInterface.ToLua.ToString(L, 1);
				// CheckTypes has already confirmed a boolean here, so lua_toboolean reads it
				// directly.
				bool arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
				Logger.LogError(arg0, arg1);
				return 0;
			}

			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: Logger.LogError");
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LogWarn(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			Logger.LogWarn(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LogSys(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			Logger.LogSys(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_enableLog(System.IntPtr L)
	{
		try
		{			
			// Getters ignore any arguments and push exactly one value, which is why they return 1.
			LuaInterface.LuaDLL.lua_pushboolean(L, Logger.enableLog);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_enableWarnLog(System.IntPtr L)
	{
		try
		{			
			LuaInterface.LuaDLL.lua_pushboolean(L, Logger.enableWarnLog);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_enableErrorLog(System.IntPtr L)
	{
		try
		{			
			LuaInterface.LuaDLL.lua_pushboolean(L, Logger.enableErrorLog);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_enableSysLog(System.IntPtr L)
	{
		try
		{			
			LuaInterface.LuaDLL.lua_pushboolean(L, Logger.enableSysLog);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_record(System.IntPtr L)
	{
		try
		{			
			// The current record is pushed as an object, so Lua receives whatever Logger.record
			// holds at this moment.
			LuaInterface.ToLua.PushObject(L, Logger.record);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_enableLog(System.IntPtr L)
	{
		try
		{		
			// The setters read the new value from stack index 2, because the value being assigned
			// follows the target at index 1. luaL_checkboolean rejects a non-boolean value,
			// leaving the field unchanged.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			Logger.enableLog = arg0;			
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_enableWarnLog(System.IntPtr L)
	{
		try
		{		
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			Logger.enableWarnLog = arg0;			
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_enableErrorLog(System.IntPtr L)
	{
		try
		{		
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			Logger.enableErrorLog = arg0;			
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_enableSysLog(System.IntPtr L)
	{
		try
		{		
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			Logger.enableSysLog = arg0;			
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_record(System.IntPtr L)
	{
		try
		{		
			// CheckObject with typeof(IRecord) rejects values that are not an IRecord, and this
			// check happens before the cast and the assignment.
			IRecord arg0 = (IRecord)LuaInterface.ToLua.CheckObject(L, 2, typeof(IRecord));
			Logger.record = arg0;			
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
