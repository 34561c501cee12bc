/// <summary>
/// Exposes KeyValuePair&lt;string, Rect&gt; to Lua through the ToLua binding layer. Register
/// declares the class with a New constructor, ToString, a __tostring metamethod and the Key and
/// Value properties. Each callback reads its arguments from the Lua stack, works on the struct, and
/// pushes one result. Any exception thrown inside a callback is turned into a Lua error rather than
/// escaping into native code.
/// </summary>
public class System_Collections_Generic_KeyValuePair_string_UnityEngine_RectWrap {
	public static void Register(LuaInterface.LuaState L) {
		L.BeginClass(typeof(System.Collections.Generic.KeyValuePair<string, UnityEngine.Rect>), null, "KeyValuePair_string_UnityEngine_Rect");
		L.RegFunction("ToString", ToString);
		L.RegFunction("New", _CreateSystem_Collections_Generic_KeyValuePair_string_UnityEngine_Rect);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Passing null as the setter makes Key and Value read-only from Lua.
		L.RegVar("Key", get_Key, null);
		L.RegVar("Value", get_Value, null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSystem_Collections_Generic_KeyValuePair_string_UnityEngine_Rect(System.IntPtr L) {
		try {
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Two arguments build the pair from a string in stack slot 1 and a Rect in slot 2.
			if (count == 2) {
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				UnityEngine.Rect arg1 = (UnityEngine.Rect)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.Rect));
				System.Collections.Generic.KeyValuePair<string, UnityEngine.Rect> obj = new System.Collections.Generic.KeyValuePair<string, UnityEngine.Rect>(arg0, arg1);
				// The struct is boxed as ValueType before it is pushed, so Lua receives it as a
				// value rather than a reference.
				LuaInterface.ToLua.PushValue(L, (System.ValueType)obj);
				return 1;
			} else if (count == 0) {
				LuaInterface.ToLua.PushValue(L, new System.Collections.Generic.KeyValuePair<string, UnityEngine.Rect>());
				return 1;
			} else {
				// Any other argument count, such as one, raises a Lua error naming the
				// constructor.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: System.Collections.Generic.KeyValuePair<string,UnityEngine.Rect>.New");
			}
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ToString(System.IntPtr L) {
		try {
			// Exactly one argument is accepted, the pair itself.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Collections.Generic.KeyValuePair<string, UnityEngine.Rect> obj = (System.Collections.Generic.KeyValuePair<string, UnityEngine.Rect>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.KeyValuePair<string, UnityEngine.Rect>));
			// KeyValuePair.ToString formats the pair as "[key, value]".
			string o = obj.ToString();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Key(System.IntPtr L) {
		object o = null;

		try {
			// ToObject does no type check, so a wrong type fails at the cast below. When the slot
			// is nil, o stays null and the catch reports a nil index instead of the exception
			// text.
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Collections.Generic.KeyValuePair<string, UnityEngine.Rect> v = (System.Collections.Generic.KeyValuePair<string, UnityEngine.Rect>)o;
			string ret = v.Key;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Key on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Value(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Collections.Generic.KeyValuePair<string, UnityEngine.Rect> v = (System.Collections.Generic.KeyValuePair<string, UnityEngine.Rect>)o;
			UnityEngine.Rect ret = v.Value;
			LuaInterface.ToLua.PushValue(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Value on a nil value" : e.Message);
		}
	}
}
