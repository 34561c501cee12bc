/// <summary>
/// Exposes EffectComponent to Lua through the ToLua bridge. Register must run once on a LuaState to
/// bind Lua names to the static callbacks below. Each callback reads its arguments from the Lua
/// stack, calls the component, pushes any result and returns how many values it pushed. Any C#
/// exception is caught and turned into a Lua error by toluaL_exception. The property accessors read
/// self with ToObject rather than CheckObject, so a nil self gets an "attempt to index … on a nil
/// value" message instead of a type-check error.
/// </summary>
public class EffectComponentWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Declares EffectComponent with MonoBehaviour as its base type. Every RegFunction and
		// RegVar call up to EndClass attaches to this class, so the order BeginClass,
		// registrations, EndClass has to be kept.
		L.BeginClass(typeof(EffectComponent), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("Play", Play);
		L.RegFunction("PlayTime", PlayTime);
		L.RegFunction("DelayPlay", DelayPlay);
		L.RegFunction("DelayPlayTime", DelayPlayTime);
		L.RegFunction("Stop", Stop);
		// Maps Lua's __eq metamethod to op_Equality, so a Lua == between two of these objects uses
		// UnityEngine.Object's overloaded equality instead of userdata identity.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// RegVar pairs a getter with a setter, so Lua reads and assigns these as fields
		// (obj.endTime = 2) rather than calling methods.
		L.RegVar("OnComplete", get_OnComplete, set_OnComplete);
		L.RegVar("endTime", get_endTime, set_endTime);
		L.RegVar("isLoop", get_isLoop, set_isLoop);
		L.RegVar("isEnabled", get_isEnabled, set_isEnabled);
		L.RegVar("playState", get_playState, set_playState);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Play(System.IntPtr L)
	{
		try
		{
			// The count includes self, so Play takes exactly one argument. Any extra argument
			// fails the check, and the catch below turns that into a Lua error.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			EffectComponent obj = (EffectComponent)LuaInterface.ToLua.CheckObject(L, 1, typeof(EffectComponent));
			obj.Play();
			// Returns 0 because nothing is pushed back to Lua.
			return 0;
		}
		catch (System.Exception e)
		{
			// The value returned by toluaL_exception is handed straight back to Lua as this
			// callback's result.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PlayTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			EffectComponent obj = (EffectComponent)LuaInterface.ToLua.CheckObject(L, 1, typeof(EffectComponent));
			// luaL_checknumber yields a double, which is narrowed to float here, so a value such
			// as 0.1 arrives as the nearest float.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.PlayTime(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DelayPlay(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			EffectComponent obj = (EffectComponent)LuaInterface.ToLua.CheckObject(L, 1, typeof(EffectComponent));
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.DelayPlay(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DelayPlayTime(System.IntPtr L)
	{
		try
		{
			// Self plus two numbers. Stack slots 2 and 3 map in order to DelayPlayTime's first and
			// second parameters.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			EffectComponent obj = (EffectComponent)LuaInterface.ToLua.CheckObject(L, 1, typeof(EffectComponent));
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.DelayPlayTime(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Stop(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			EffectComponent obj = (EffectComponent)LuaInterface.ToLua.CheckObject(L, 1, typeof(EffectComponent));
			obj.Stop();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check. A Lua argument that is not a UnityEngine.Object makes
			// this cast throw, and the catch turns that into a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's overloaded == also reports a destroyed object as equal to null.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// Returns 1 because exactly one boolean was pushed.
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_OnComplete(System.IntPtr L)
	{
		// Declared outside the try so the catch can tell a nil self apart from other failures.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			EffectComponent obj = (EffectComponent)o;
			System.Action ret = obj.OnComplete;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// A null o means self was nil, and the custom message replaces the exception text.
			// Otherwise the original exception message is passed on.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnComplete on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_endTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			EffectComponent obj = (EffectComponent)o;
			float ret = obj.endTime;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index endTime on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_isLoop(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			EffectComponent obj = (EffectComponent)o;
			bool ret = obj.isLoop;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isLoop on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_isEnabled(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			EffectComponent obj = (EffectComponent)o;
			bool ret = obj.isEnabled;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isEnabled on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_playState(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			EffectComponent obj = (EffectComponent)o;
			// The enum value goes through ToLua.Push rather than a raw number push.
			EffectComponent.EffectState ret = obj.playState;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index playState on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_OnComplete(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			EffectComponent obj = (EffectComponent)o;
			System.Action arg0 = null;
			// Reads the Lua type at slot 2 to choose between wrapping a Lua function and accepting
			// an existing delegate.
			LuaInterface.LuaTypes funcType4 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType4 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				// Any value that is not a Lua function goes through CheckObject, which must yield
				// a System.Action or raise.
				arg0 = (System.Action)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// Wraps the Lua function in an Action through DelegateFactory. The `as` cast
				// leaves arg0 null if the created delegate is not an Action.
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action), func) as System.Action;
			}

			// Plain assignment replaces any handler already stored rather than adding to it.
			obj.OnComplete = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnComplete on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_endTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			EffectComponent obj = (EffectComponent)o;
			// The Lua number is narrowed from double to float before it is stored.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.endTime = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index endTime on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_isLoop(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			EffectComponent obj = (EffectComponent)o;
			// luaL_checkboolean raises a Lua error if slot 2 is not a valid boolean argument.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.isLoop = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isLoop on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_isEnabled(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			EffectComponent obj = (EffectComponent)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.isEnabled = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isEnabled on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_playState(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			EffectComponent obj = (EffectComponent)o;
			// The enum is read with CheckObject, so slot 2 must hold a value ToLua can convert to
			// EffectState.
			EffectComponent.EffectState arg0 = (EffectComponent.EffectState)LuaInterface.ToLua.CheckObject(L, 2, typeof(EffectComponent.EffectState));
			obj.playState = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index playState on a nil value" : e.Message);
		}
	}
}
