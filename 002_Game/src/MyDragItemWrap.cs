/// <summary>
/// Exposes MyDragItem to Lua through the ToLua runtime, so scripts can compare items, read and
/// assign the four drag callback fields, and build callback delegates from Lua functions. Register
/// must run against a LuaState to attach every entry point to the class table; after that, Lua
/// invokes each static function with the raw state pointer. Each entry point reads its arguments
/// from the Lua stack, calls into MyDragItem or DelegateFactory, pushes any result and returns the
/// count of pushed values. Any exception is handed to toluaL_exception, so a failure surfaces in
/// Lua as an error rather than escaping into native code.
/// </summary>
public class MyDragItemWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Everything registered up to EndClass goes onto this class table; giving UIDragDropItem
		// as the base lets Lua lookups fall through to the base type's members.
		L.BeginClass(typeof(MyDragItem), typeof(UIDragDropItem));
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each field is bound as a getter/setter pair, so reading item.onDragCheck in Lua calls
		// get_onDragCheck and assigning it calls set_onDragCheck.
		L.RegVar("onDragCheck", get_onDragCheck, set_onDragCheck);
		L.RegVar("onDragStart", get_onDragStart, set_onDragStart);
		L.RegVar("onDragMove", get_onDragMove, set_onDragMove);
		L.RegVar("onDragEnd", get_onDragEnd, set_onDragEnd);
		// These names give Lua constructors for the four delegate types, e.g.
		// MyDragItem.OnDragEndDelegate(fn) returns a delegate that can then be assigned to a
		// field.
		L.RegFunction("OnDragEndDelegate", MyDragItem_OnDragEndDelegate);
		L.RegFunction("OnDragMoveDelegate", MyDragItem_OnDragMoveDelegate);
		L.RegFunction("OnDragStartDelegate", MyDragItem_OnDragStartDelegate);
		L.RegFunction("OnDragCheckDelegate", MyDragItem_OnDragCheckDelegate);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			// Exactly two operands must be on the stack, as __eq always receives them.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 =(UnityEngine.Object) LuaInterface.ToLua.ToObject(L,1);
			UnityEngine.Object arg1 =(UnityEngine.Object) LuaInterface.ToLua.ToObject(L,2);
			// Unity's overloaded == is used, so an object that has been destroyed compares equal
			// to null, not only by reference; a non-UnityEngine.Object operand fails the casts
			// above and is reported through the catch.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L,o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_onDragCheck(System.IntPtr L)
	{
		// Declared outside the try so the catch can tell a nil receiver apart from other failures.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// A nil receiver casts to null here without error; the next line's field access then
			// throws, and the catch replaces that message with the nil-index text.
			MyDragItem obj = (MyDragItem)o;
			MyDragItem.OnDragCheckDelegate ret = obj.onDragCheck;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			// When o is still null the receiver was nil, so Lua sees an indexing error; otherwise
			// the exception's own message is passed through.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onDragCheck on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_onDragStart(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MyDragItem obj = (MyDragItem)o;
			// Same flow as get_onDragCheck: the current delegate, possibly null, is pushed as the
			// single return value.
			MyDragItem.OnDragStartDelegate ret = obj.onDragStart;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onDragStart on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_onDragMove(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MyDragItem obj = (MyDragItem)o;
			// Same flow as get_onDragCheck, for the move callback.
			MyDragItem.OnDragMoveDelegate ret = obj.onDragMove;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onDragMove on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_onDragEnd(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MyDragItem obj = (MyDragItem)o;
			// Same flow as get_onDragCheck, for the end callback.
			MyDragItem.OnDragEndDelegate ret = obj.onDragEnd;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onDragEnd on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_onDragCheck(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MyDragItem obj = (MyDragItem)o;

			MyDragItem.OnDragCheckDelegate arg0 = null;
			// The new value sits at stack index 2, after the receiver at index 1; its Lua type
			// decides how it becomes a delegate.
			LuaInterface.LuaTypes op0 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (op0 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				// A non-function value must already be an object of the delegate type, such as one
				// pushed by a getter or built by MyDragItem.OnDragCheckDelegate; anything else
				// makes CheckObject throw.
				arg0 = (MyDragItem.OnDragCheckDelegate)LuaInterface.ToLua.CheckObject(L, 2, typeof(MyDragItem.OnDragCheckDelegate));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// A plain Lua function is wrapped by DelegateFactory into a C# delegate that calls
				// back into Lua when invoked.
				arg0 = DelegateFactory.CreateDelegate(typeof(MyDragItem.OnDragCheckDelegate), func) as MyDragItem.OnDragCheckDelegate;
			}
			// Plain assignment replaces any existing callback rather than adding to it.
			obj.onDragCheck = arg0;
			// A setter leaves nothing on the stack, so it reports zero results.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onDragCheck on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_onDragStart(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MyDragItem obj = (MyDragItem)o;

			MyDragItem.OnDragStartDelegate arg0 = null;
			LuaInterface.LuaTypes op0 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (op0 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (MyDragItem.OnDragStartDelegate)LuaInterface.ToLua.CheckObject(L, 2, typeof(MyDragItem.OnDragStartDelegate));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// Same conversion as set_onDragCheck: a Lua function is wrapped, any other value
				// must already be this delegate type.
				arg0 = DelegateFactory.CreateDelegate(typeof(MyDragItem.OnDragStartDelegate), func) as MyDragItem.OnDragStartDelegate;
			}
			obj.onDragStart = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onDragStart on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_onDragMove(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MyDragItem obj = (MyDragItem)o;

			MyDragItem.OnDragMoveDelegate arg0 = null;
			LuaInterface.LuaTypes op0 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (op0 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (MyDragItem.OnDragMoveDelegate)LuaInterface.ToLua.CheckObject(L, 2, typeof(MyDragItem.OnDragMoveDelegate));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// Wraps a Lua function as the move delegate, matching the other setters.
				arg0 = DelegateFactory.CreateDelegate(typeof(MyDragItem.OnDragMoveDelegate), func) as MyDragItem.OnDragMoveDelegate;
			}
			obj.onDragMove = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onDragMove on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_onDragEnd(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MyDragItem obj = (MyDragItem)o;

			MyDragItem.OnDragEndDelegate arg0 = null;
			LuaInterface.LuaTypes op0 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (op0 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (MyDragItem.OnDragEndDelegate)LuaInterface.ToLua.CheckObject(L, 2, typeof(MyDragItem.OnDragEndDelegate));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// Wraps a Lua function as the end delegate, matching the other setters.
				arg0 = DelegateFactory.CreateDelegate(typeof(MyDragItem.OnDragEndDelegate), func) as MyDragItem.OnDragEndDelegate;
			}
			obj.onDragEnd = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onDragEnd on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int MyDragItem_OnDragEndDelegate(System.IntPtr L)
	{
		try
		{
			// The argument count selects the overload: one argument means a bare function, more
			// means a function plus a self table.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
				System.Delegate ret = DelegateFactory.CreateDelegate(typeof(MyDragItem.OnDragEndDelegate), func);
				LuaInterface.ToLua.Push(L, ret);
			}
			else 
			{
				// With zero arguments this branch is also taken, and CheckLuaFunction fails at
				// index 1, which is reported as a Lua error.
				LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				// Passing the table lets the delegate call func with self bound, e.g.
				// OnDragEndDelegate(obj.OnEnd, obj) so the method receives obj as its first
				// argument.
				System.Delegate ret = DelegateFactory.CreateDelegate(typeof(MyDragItem.OnDragEndDelegate), func, self);
				LuaInterface.ToLua.Push(L, ret);
			}
			// Both branches push exactly one delegate, so one result is reported.
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int MyDragItem_OnDragMoveDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
				// Same one-or-two-argument scheme as MyDragItem_OnDragEndDelegate, producing a
				// move delegate.
				System.Delegate ret = DelegateFactory.CreateDelegate(typeof(MyDragItem.OnDragMoveDelegate), func);
				LuaInterface.ToLua.Push(L, ret);
			}
			else 
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate ret = DelegateFactory.CreateDelegate(typeof(MyDragItem.OnDragMoveDelegate), func, self);
				LuaInterface.ToLua.Push(L, ret);
			}
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int MyDragItem_OnDragStartDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
				// Bare-function case for the start delegate; the else branch binds a self table as
				// above.
				System.Delegate ret = DelegateFactory.CreateDelegate(typeof(MyDragItem.OnDragStartDelegate), func);
				LuaInterface.ToLua.Push(L, ret);
			}
			else 
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate ret = DelegateFactory.CreateDelegate(typeof(MyDragItem.OnDragStartDelegate), func, self);
				LuaInterface.ToLua.Push(L, ret);
			}
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int MyDragItem_OnDragCheckDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
				// Bare-function case for the check delegate, mirroring the other three
				// constructors.
				System.Delegate ret = DelegateFactory.CreateDelegate(typeof(MyDragItem.OnDragCheckDelegate), func);
				LuaInterface.ToLua.Push(L, ret);
			}
			else 
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				// Binds the table at index 2 as self, so a method-style Lua function can serve as
				// the check callback.
				System.Delegate ret = DelegateFactory.CreateDelegate(typeof(MyDragItem.OnDragCheckDelegate), func, self);
				LuaInterface.ToLua.Push(L, ret);
			}
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
