/// <summary>
/// Exposes FilterWordUtil to Lua through ToLua, so Lua scripts can construct it, call its three
/// methods and read or write its properties. Register binds each Lua-visible name to a static
/// callback. Each callback reads its arguments from the Lua stack and calls the C# object. It then
/// pushes any result and returns how many values it pushed. Exceptions are turned into Lua errors
/// instead of escaping into native code.
/// </summary>
public class FilterWordUtilWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Singleton<FilterWordUtil> is given as the base type, so members registered for that base
		// stay reachable from Lua on this class.
		L.BeginClass(typeof(FilterWordUtil), typeof(Singleton<FilterWordUtil>), null);
		L.RegFunction("LoadDictionary", new LuaInterface.LuaCSFunction(LoadDictionary));
		L.RegFunction("Filter", new LuaInterface.LuaCSFunction(Filter));
		L.RegFunction("CheckFilter", new LuaInterface.LuaCSFunction(CheckFilter));
		// New builds a fresh instance beside whatever the singleton holds, so Lua can end up with
		// more than one FilterWordUtil.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateFilterWordUtil));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.RegVar("DictionaryPath", new LuaInterface.LuaCSFunction(get_DictionaryPath), new LuaInterface.LuaCSFunction(set_DictionaryPath));
		L.RegVar("SourctText", new LuaInterface.LuaCSFunction(get_SourctText), new LuaInterface.LuaCSFunction(set_SourctText));
		// A null setter makes IllegalWords read-only from Lua; assigning it from a script raises
		// an error.
		L.RegVar("IllegalWords", new LuaInterface.LuaCSFunction(get_IllegalWords), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateFilterWordUtil(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only a call with no arguments is accepted; FilterWordUtil.New(x) goes to the throw
			// branch below.
			if (count == 0)
			{
				FilterWordUtil obj = new FilterWordUtil();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FilterWordUtil.New");
			}
		}
		catch(System.Exception e)
		{
			// Every callback ends in this catch, which reports a C# exception as a Lua error.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LoadDictionary(System.IntPtr L)
	{
		try
		{
			// Argument 1 is the instance itself, so a method call with colon syntax,
			// obj:LoadDictionary(), counts as one argument.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FilterWordUtil obj = (FilterWordUtil)LuaInterface.ToLua.CheckObject(L, 1, typeof(FilterWordUtil));
			obj.LoadDictionary();
			// Returning 0 means Lua gets no values back from LoadDictionary.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Filter(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			FilterWordUtil obj = (FilterWordUtil)LuaInterface.ToLua.CheckObject(L, 1, typeof(FilterWordUtil));
			// Lua passes the character as a number, which is cut down to a 16-bit code unit; for
			// example 65 becomes 'A'.
			System.Char arg0 = (char)(ushort)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.String o = obj.Filter(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CheckFilter(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FilterWordUtil obj = (FilterWordUtil)LuaInterface.ToLua.CheckObject(L, 1, typeof(FilterWordUtil));
			// The boolean is pushed as a native Lua boolean, so scripts can test it directly with
			// if.
			System.Boolean o = obj.CheckFilter();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_DictionaryPath(System.IntPtr L)
	{
		object o = null;

		try
		{
			// ToObject does not check the type, unlike CheckObject in the methods. A wrong type
			// fails at the cast and is caught below.
			o = LuaInterface.ToLua.ToObject(L, 1);
			FilterWordUtil obj = (FilterWordUtil)o;
			System.String ret = obj.DictionaryPath;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			// If the receiver was nil, the error reads as an index on nil. Any other failure keeps
			// the exception's own message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index DictionaryPath on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_SourctText(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			FilterWordUtil obj = (FilterWordUtil)o;
			System.String ret = obj.SourctText;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SourctText on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_IllegalWords(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			FilterWordUtil obj = (FilterWordUtil)o;
			System.Collections.Generic.List<System.String> ret = obj.IllegalWords;
			// The list is pushed as a C# object reference, not turned into a Lua table, so scripts
			// work with the List through its own bound members.
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IllegalWords on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_DictionaryPath(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			FilterWordUtil obj = (FilterWordUtil)o;
			// CheckString raises a Lua error unless the value is a string (or a number Lua can
			// turn into one), so nothing is assigned after a failed check.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.DictionaryPath = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index DictionaryPath on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_SourctText(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			FilterWordUtil obj = (FilterWordUtil)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.SourctText = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SourctText on a nil value" : e.Message);
		}
	}
}
