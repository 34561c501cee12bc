/*
 * Exposes System.Collections.Generic.List<uint> to Lua through the ToLua binding layer, so Lua
 * scripts can create, query and change such lists. Register declares the class under the Lua name
 * List_uint and maps each Lua-visible name to one of the static callbacks below. Each callback
 * reads its arguments from the Lua stack, with the list in slot 1, calls the matching List<uint>
 * member, pushes any result and returns how many values it pushed. Overloaded members choose a
 * branch by argument count and types, and caught exceptions are handed to toluaL_exception instead
 * of escaping the native callback.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The class has no fields. Each callback works only on the values on the Lua stack for that call,
/// so once Register has run on a LuaState the callbacks can be used in any order.
/// </summary>
public class System_Collections_Generic_List_uintWrap
{
	/// <summary>
	/// All registrations sit between BeginClass and EndClass, which open and close the List_uint
	/// class. The second type argument gives System.Object as its base type.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(System.Collections.Generic.List<uint>), typeof(System.Object), "List_uint");
		L.RegFunction("Add", new LuaInterface.LuaCSFunction(Add));
		L.RegFunction("AddRange", new LuaInterface.LuaCSFunction(AddRange));
		L.RegFunction("AsReadOnly", new LuaInterface.LuaCSFunction(AsReadOnly));
		L.RegFunction("BinarySearch", new LuaInterface.LuaCSFunction(BinarySearch));
		L.RegFunction("Clear", new LuaInterface.LuaCSFunction(Clear));
		L.RegFunction("Contains", new LuaInterface.LuaCSFunction(Contains));
		L.RegFunction("CopyTo", new LuaInterface.LuaCSFunction(CopyTo));
		L.RegFunction("Exists", new LuaInterface.LuaCSFunction(Exists));
		L.RegFunction("Find", new LuaInterface.LuaCSFunction(Find));
		L.RegFunction("FindAll", new LuaInterface.LuaCSFunction(FindAll));
		L.RegFunction("FindIndex", new LuaInterface.LuaCSFunction(FindIndex));
		L.RegFunction("FindLast", new LuaInterface.LuaCSFunction(FindLast));
		L.RegFunction("FindLastIndex", new LuaInterface.LuaCSFunction(FindLastIndex));
		L.RegFunction("ForEach", new LuaInterface.LuaCSFunction(ForEach));
		L.RegFunction("GetEnumerator", new LuaInterface.LuaCSFunction(GetEnumerator));
		L.RegFunction("GetRange", new LuaInterface.LuaCSFunction(GetRange));
		L.RegFunction("IndexOf", new LuaInterface.LuaCSFunction(IndexOf));
		L.RegFunction("Insert", new LuaInterface.LuaCSFunction(Insert));
		L.RegFunction("InsertRange", new LuaInterface.LuaCSFunction(InsertRange));
		L.RegFunction("LastIndexOf", new LuaInterface.LuaCSFunction(LastIndexOf));
		L.RegFunction("Remove", new LuaInterface.LuaCSFunction(Remove));
		L.RegFunction("RemoveAll", new LuaInterface.LuaCSFunction(RemoveAll));
		L.RegFunction("RemoveAt", new LuaInterface.LuaCSFunction(RemoveAt));
		L.RegFunction("RemoveRange", new LuaInterface.LuaCSFunction(RemoveRange));
		L.RegFunction("Reverse", new LuaInterface.LuaCSFunction(Reverse));
		L.RegFunction("Sort", new LuaInterface.LuaCSFunction(Sort));
		L.RegFunction("ToArray", new LuaInterface.LuaCSFunction(ToArray));
		L.RegFunction("TrimExcess", new LuaInterface.LuaCSFunction(TrimExcess));
		L.RegFunction("TrueForAll", new LuaInterface.LuaCSFunction(TrueForAll));
		// Element access is reachable under four names: .geti and get_Item share one callback, and
		// .seti and set_Item share another.
		L.RegFunction(".geti", new LuaInterface.LuaCSFunction(get_Item));
		L.RegFunction("get_Item", new LuaInterface.LuaCSFunction(get_Item));
		L.RegFunction(".seti", new LuaInterface.LuaCSFunction(set_Item));
		L.RegFunction("set_Item", new LuaInterface.LuaCSFunction(set_Item));
		// New is bound to the constructor dispatcher, so Lua builds lists with List_uint.New(...).
		L.RegFunction("New", _CreateSystem_Collections_Generic_List_uint);
		// The "this" variable has _this as its getter and no setter.
		L.RegVar("this", _this, null);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Count gets a null setter, so it is read-only from Lua, while Capacity has both
		// accessors.
		L.RegVar("Capacity", get_Capacity, set_Capacity);
		L.RegVar("Count", get_Count, null);
		L.EndClass();
	}

	/// <summary>
	/// Constructor behind List_uint.New, chosen by stack size. No arguments gives an empty list.
	/// One value that passes the Int32 check becomes the initial capacity. One value that passes
	/// the IEnumerable&lt;uint&gt; check has its elements copied into the new list. The number test
	/// runs first, so a value accepted by both tests becomes a capacity. Any other shape reaches
	/// luaL_throw.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSystem_Collections_Generic_List_uint(System.IntPtr L)
	{
		try 
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 0)
			{
				var obj = new System.Collections.Generic.List<uint>();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Int32)))
			{
				// The cast truncates toward zero, so 10.9 gives capacity 10. A negative capacity
				// makes the List constructor throw ArgumentOutOfRangeException, which the catch
				// below passes on.
				var arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
				var obj = new System.Collections.Generic.List<uint>(arg0);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.IEnumerable<uint>)))
			{
				var arg0 = (System.Collections.Generic.IEnumerable<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.IEnumerable<uint>));
				var obj = new System.Collections.Generic.List<uint>(arg0);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
		
			// Reached with two or more arguments, or with a single argument of neither accepted
			// type.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: System.Collections.Generic.List<uint>.New");
		}
		catch(System.Exception e) 
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Getter half of the pair that _this binds; it works like get_Item. It needs exactly two stack
	/// values, the list and an index, and pushes the element as a Lua number. The index reaches the
	/// list unchanged, so it is zero-based: index 0 is the first element and 1 is the second,
	/// unlike a Lua table.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _get_this(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
		    System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
		    int index = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
		    uint o = obj[index];
		    LuaInterface.LuaDLL.lua_pushnumber(L, o);

            return 1;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Setter half of the pair bound by _this. It needs the list, an index and a value, and pushes
	/// nothing. The value is cast to uint, so 5.9 is stored as 5. An index equal to Count throws
	/// ArgumentOutOfRangeException, because the indexer cannot append.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _set_this(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
		    System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
		    int index = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
		    uint val = (uint)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
		    obj[index] = val;

            return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Getter registered as "this". It pushes a copy of slot 1, which is the list, binds it through
	/// tolua_bindthis with _get_this and _set_this, and reports one result to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _this(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushvalue(L, 1);
			LuaInterface.LuaDLL.tolua_bindthis(L, _get_this, _set_this);

			return 1;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Appends one element. CheckArgsCount requires exactly the list and the value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Add(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
			// luaL_checknumber raises a Lua error if slot 2 is not a number. The double is then
			// narrowed to uint, so 3.0 becomes 3.
			uint arg0 = (uint)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.Add(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Slot 2 must be an object that CheckObject accepts as IEnumerable&lt;uint&gt;. Its elements
	/// are appended after the existing ones, in enumeration order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddRange(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
			System.Collections.Generic.IEnumerable<uint> arg0 = (System.Collections.Generic.IEnumerable<uint>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.IEnumerable<uint>));
			obj.AddRange(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes a ReadOnlyCollection that wraps this same list rather than a copy. Later changes made
	/// through the list's own bindings show through the wrapper, but the wrapper offers no way to
	/// change the list.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AsReadOnly(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
			System.Collections.ObjectModel.ReadOnlyCollection<uint> o = obj.AsReadOnly();
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Three overloads, chosen by argument count: (item), (item, comparer) and (index, count, item,
	/// comparer). The list must already be sorted by the same ordering. The result is the index of
	/// the item if found; otherwise it is the bitwise complement of the index of the next larger
	/// element. Searching 4 in {1,3,5} gives ~2 = -3, and -(-3)-1 = 2 recovers the insertion point.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int BinarySearch(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			// CheckTypes has already validated every slot in this branch, so the values are read
			// with ToObject and lua_tonumber without further checks.
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<uint>), typeof(uint)))
			{
				System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.ToObject(L, 1);
				uint arg0 = (uint)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				int o = obj.BinarySearch(arg0);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<uint>), typeof(uint), typeof(System.Collections.Generic.IComparer<uint>)))
			{
				System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.ToObject(L, 1);
				uint arg0 = (uint)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				System.Collections.Generic.IComparer<uint> arg1 = (System.Collections.Generic.IComparer<uint>)LuaInterface.ToLua.ToObject(L, 3);
				int o = obj.BinarySearch(arg0, arg1);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 5 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<uint>), typeof(int), typeof(int), typeof(uint), typeof(System.Collections.Generic.IComparer<uint>)))
			{
				System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.ToObject(L, 1);
				int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				int arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				uint arg2 = (uint)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				System.Collections.Generic.IComparer<uint> arg3 = (System.Collections.Generic.IComparer<uint>)LuaInterface.ToLua.ToObject(L, 5);
				int o = obj.BinarySearch(arg0, arg1, arg2, arg3);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
		
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<uint>.BinarySearch");
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Removes every element. Capacity is left as it was.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Clear(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
			obj.Clear();
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes a Lua boolean telling whether the value occurs anywhere in the list.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Contains(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
			uint arg0 = (uint)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			bool o = obj.Contains(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Three overloads. In each one the destination slot is converted with
	/// CheckNumberArray&lt;uint&gt;, and the elements are written into the array it returns.
	/// Nothing is pushed back, so the call yields no Lua results. A destination too short for the
	/// copy makes List.CopyTo throw an ArgumentException; for example, four elements cannot go into
	/// three slots.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CopyTo(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<uint>), typeof(uint[])))
			{
				System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.ToObject(L, 1);
				uint[] arg0 = LuaInterface.ToLua.CheckNumberArray<uint>(L, 2);
				obj.CopyTo(arg0);
				return 0;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<uint>), typeof(uint[]), typeof(int)))
			{
				System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.ToObject(L, 1);
				uint[] arg0 = LuaInterface.ToLua.CheckNumberArray<uint>(L, 2);
				int arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				obj.CopyTo(arg0, arg1);
				return 0;
			}
			else if (count == 5 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<uint>), typeof(int), typeof(uint[]), typeof(int), typeof(int)))
			{
				System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.ToObject(L, 1);
				int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				uint[] arg1 = LuaInterface.ToLua.CheckNumberArray<uint>(L, 3);
				int arg2 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				int arg3 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 5);
				obj.CopyTo(arg0, arg1, arg2, arg3);
				return 0;
			}
		
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<uint>.CopyTo");
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Slot 2 may be a Lua function or an existing Predicate&lt;uint&gt; object. A Lua function is
	/// wrapped by DelegateFactory.CreateDelegate, so List can call it for each element; any other
	/// value must pass CheckObject as a Predicate&lt;uint&gt;. The scan stops at the first true
	/// result, and an empty list gives false.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Exists(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
			System.Predicate<uint> arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);
			
			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Predicate<uint>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Predicate<uint>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<uint>), func) as System.Predicate<uint>;
			}
			
			bool o = obj.Exists(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Uses the same predicate conversion as Exists. It pushes the first matching element, or
	/// default(uint), which is 0, when nothing matches. A result of 0 therefore cannot tell a
	/// matched 0 from no match; FindIndex returns -1 in that case instead.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Find(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
			System.Predicate<uint> arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);
			
			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Predicate<uint>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Predicate<uint>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<uint>), func) as System.Predicate<uint>;
			}
			
			uint o = obj.Find(arg0);
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a new List&lt;uint&gt; holding every match in its original order and pushes it as a
	/// separate object. The result is empty when nothing matches, and changing it does not touch
	/// the source list.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int FindAll(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
			System.Predicate<uint> arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);
			
			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Predicate<uint>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Predicate<uint>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<uint>), func) as System.Predicate<uint>;
			}
			
			System.Collections.Generic.List<uint> o = obj.FindAll(arg0);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Three overloads: (pred), (start, pred) and (start, count, pred). Each pushes the index of
	/// the first match, or -1. With {4,8,15} and a predicate x &gt; 5, FindIndex(pred) gives 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int FindIndex(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<uint>), typeof(System.Predicate<uint>)))
			{
				System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.ToObject(L, 1);
				System.Predicate<uint> arg0 = null;
				LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);
                
				// In the overloaded forms CheckTypes has already approved this slot, so a value
				// that is not a function is cast straight from ToObject without a second type
				// check.
				if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
				{
					arg0 = (System.Predicate<uint>)LuaInterface.ToLua.ToObject(L, 2);
				}
				else
				{
					LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
					arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<uint>), func) as System.Predicate<uint>;
				}
				
				int o = obj.FindIndex(arg0);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<uint>), typeof(int), typeof(System.Predicate<uint>)))
			{
				System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.ToObject(L, 1);
				int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				System.Predicate<uint> arg1 = null;
				LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type(L, 3);
                
				if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)
				{
					arg1 = (System.Predicate<uint>)LuaInterface.ToLua.ToObject(L, 3);
				}
				else
				{
					LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 3);
					arg1 = DelegateFactory.CreateDelegate(typeof(System.Predicate<uint>), func) as System.Predicate<uint>;
				}
				
				int o = obj.FindIndex(arg0, arg1);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<uint>), typeof(int), typeof(int), typeof(System.Predicate<uint>)))
			{
				System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.ToObject(L, 1);
				int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				int arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				System.Predicate<uint> arg2 = null;
				LuaInterface.LuaTypes funcType4 = LuaInterface.LuaDLL.lua_type(L, 4);
                
				if (funcType4 != LuaInterface.LuaTypes.LUA_TFUNCTION)
				{
					arg2 = (System.Predicate<uint>)LuaInterface.ToLua.ToObject(L, 4);
				}
				else
				{
					LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 4);
					arg2 = DelegateFactory.CreateDelegate(typeof(System.Predicate<uint>), func) as System.Predicate<uint>;
				}
				
				int o = obj.FindIndex(arg0, arg1, arg2);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
		
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<uint>.FindIndex");
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Scans from the end and pushes the last matching element, or 0 when nothing matches, with the
	/// same ambiguity as Find.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int FindLast(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
			System.Predicate<uint> arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);
			
			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Predicate<uint>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Predicate<uint>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<uint>), func) as System.Predicate<uint>;
			}
			
			uint o = obj.FindLast(arg0);
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Searches backwards. In the three- and four-argument forms, start is where the backward scan
	/// begins and count is how many elements it covers toward the front. With {6,2,9,1} and x &gt;
	/// 5, the one-argument form gives 2, while FindLastIndex(1, pred) checks indices 1 and 0 and
	/// gives 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int FindLastIndex(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<uint>), typeof(System.Predicate<uint>)))
			{
				System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.ToObject(L, 1);
				System.Predicate<uint> arg0 = null;
				LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);
                
				if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
				{
					arg0 = (System.Predicate<uint>)LuaInterface.ToLua.ToObject(L, 2);
				}
				else
				{
					LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
					arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<uint>), func) as System.Predicate<uint>;
				}
				
				int o = obj.FindLastIndex(arg0);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<uint>), typeof(int), typeof(System.Predicate<uint>)))
			{
				System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.ToObject(L, 1);
				int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				System.Predicate<uint> arg1 = null;
				LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type(L, 3);
                
				if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)
				{
					arg1 = (System.Predicate<uint>)LuaInterface.ToLua.ToObject(L, 3);
				}
				else
				{
					LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 3);
					arg1 = DelegateFactory.CreateDelegate(typeof(System.Predicate<uint>), func) as System.Predicate<uint>;
				}
				
				int o = obj.FindLastIndex(arg0, arg1);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<uint>), typeof(int), typeof(int), typeof(System.Predicate<uint>)))
			{
				System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.ToObject(L, 1);
				int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				int arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				System.Predicate<uint> arg2 = null;
				LuaInterface.LuaTypes funcType4 = LuaInterface.LuaDLL.lua_type(L, 4);
                
				if (funcType4 != LuaInterface.LuaTypes.LUA_TFUNCTION)
				{
					arg2 = (System.Predicate<uint>)LuaInterface.ToLua.ToObject(L, 4);
				}
				else
				{
					LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 4);
					arg2 = DelegateFactory.CreateDelegate(typeof(System.Predicate<uint>), func) as System.Predicate<uint>;
				}
				
				int o = obj.FindLastIndex(arg0, arg1, arg2);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
		
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<uint>.FindLastIndex");
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Calls the action once for each element, in index order, and pushes nothing. A Lua function
	/// is wrapped into an Action&lt;uint&gt;; any other value must already be one.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ForEach(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
			System.Action<uint> arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);
			
			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action<uint>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action<uint>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<uint>), func) as System.Action<uint>;
			}
			
			obj.ForEach(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes a List&lt;uint&gt;.Enumerator for the list. Changing the list afterwards invalidates
	/// the enumerator, and its next MoveNext throws InvalidOperationException.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEnumerator(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
			System.Collections.Generic.List<uint>.Enumerator o = obj.GetEnumerator();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Copies count elements starting at index into a new list and pushes it. GetRange(1, 2) on
	/// {10,20,30} gives {20,30}. When index + count is past Count, an ArgumentException is thrown.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRange(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Collections.Generic.List<uint> o = obj.GetRange(arg0, arg1);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Three overloads: (item), (item, start) and (item, start, count). Each searches forward and
	/// pushes the first index found, or -1. On {5,7,5}, IndexOf(5, 1) skips index 0 and returns 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IndexOf(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<uint>), typeof(uint)))
			{
				System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.ToObject(L, 1);
				uint arg0 = (uint)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				int o = obj.IndexOf(arg0);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<uint>), typeof(uint), typeof(int)))
			{
				System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.ToObject(L, 1);
				uint arg0 = (uint)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				int arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				int o = obj.IndexOf(arg0, arg1);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<uint>), typeof(uint), typeof(int), typeof(int)))
			{
				System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.ToObject(L, 1);
				uint arg0 = (uint)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				int arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				int arg2 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				int o = obj.IndexOf(arg0, arg1, arg2);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
		
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<uint>.IndexOf");
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Index comes before value. The index may equal Count, which appends; anything larger throws.
	/// Insert(0, 9) on {1,2} gives {9,1,2}.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Insert(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			uint arg1 = (uint)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.Insert(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Places the enumerable's elements starting at index in enumeration order and shifts the
	/// existing elements right. Inserting {7,8} at 1 in {1,2} gives {1,7,8,2}.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InsertRange(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Collections.Generic.IEnumerable<uint> arg1 = (System.Collections.Generic.IEnumerable<uint>)LuaInterface.ToLua.CheckObject(L, 3, typeof(System.Collections.Generic.IEnumerable<uint>));
			obj.InsertRange(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Searches backwards from the given start index, or from the end when only the item is given,
	/// and pushes -1 when nothing is found. On {5,7,5,9}, LastIndexOf(5, 1) checks indices 1 and 0
	/// and returns 0, and LastIndexOf(5, 2, 2) checks indices 2 and 1 and returns 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LastIndexOf(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<uint>), typeof(uint)))
			{
				System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.ToObject(L, 1);
				uint arg0 = (uint)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				int o = obj.LastIndexOf(arg0);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<uint>), typeof(uint), typeof(int)))
			{
				System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.ToObject(L, 1);
				uint arg0 = (uint)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				int arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				int o = obj.LastIndexOf(arg0, arg1);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<uint>), typeof(uint), typeof(int), typeof(int)))
			{
				System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.ToObject(L, 1);
				uint arg0 = (uint)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				int arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				int arg2 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				int o = obj.LastIndexOf(arg0, arg1, arg2);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
		
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<uint>.LastIndexOf");
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Removes only the first occurrence and pushes whether anything was removed, so Remove(3) on
	/// {3,3} leaves {3} and pushes true.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Remove(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
			uint arg0 = (uint)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			bool o = obj.Remove(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Removes every element the predicate accepts and pushes how many went. With {1,6,7} and x
	/// &gt; 5 it pushes 2 and leaves {1}.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveAll(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
			System.Predicate<uint> arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);
			
			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Predicate<uint>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Predicate<uint>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<uint>), func) as System.Predicate<uint>;
			}
			
			int o = obj.RemoveAll(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Index is zero-based. The elements after it move down by one, so RemoveAt(0) on {4,5,6}
	/// leaves {5,6}.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveAt(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.RemoveAt(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes index then count. RemoveRange(1, 2) on {1,2,3,4} leaves {1,4}. A range past the end
	/// throws ArgumentException.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveRange(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.RemoveRange(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Reverses either the whole list or a slice given as (index, count). Reverse(1, 3) on
	/// {1,2,3,4,5} gives {1,4,3,2,5}. The two-argument shape matches no branch and reaches
	/// luaL_throw.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Reverse(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<uint>)))
			{
				System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.ToObject(L, 1);
				obj.Reverse();
				return 0;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<uint>), typeof(int), typeof(int)))
			{
				System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.ToObject(L, 1);
				int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				int arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				obj.Reverse(arg0, arg1);
				return 0;
			}
		
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<uint>.Reverse");
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Four overloads: () for ascending order, (Comparison), (IComparer) and (index, count,
	/// IComparer). With two arguments the Comparison check runs before the IComparer check, so a
	/// value accepted by both is treated as a Comparison. A Lua comparator is wrapped into a
	/// Comparison&lt;uint&gt; and must return a negative, zero or positive number. The sort is not
	/// stable, so equal elements may change their relative order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Sort(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<uint>)))
			{
				System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.ToObject(L, 1);
				obj.Sort();
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<uint>), typeof(System.Comparison<uint>)))
			{
				System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.ToObject(L, 1);
				System.Comparison<uint> arg0 = null;
				LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);
                
				if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
				{
					arg0 = (System.Comparison<uint>)LuaInterface.ToLua.ToObject(L, 2);
				}
				else
				{
					LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
					arg0 = DelegateFactory.CreateDelegate(typeof(System.Comparison<uint>), func) as System.Comparison<uint>;
				}
				
				obj.Sort(arg0);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<uint>), typeof(System.Collections.Generic.IComparer<uint>)))
			{
				System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.ToObject(L, 1);
				System.Collections.Generic.IComparer<uint> arg0 = (System.Collections.Generic.IComparer<uint>)LuaInterface.ToLua.ToObject(L, 2);
				obj.Sort(arg0);
				return 0;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<uint>), typeof(int), typeof(int), typeof(System.Collections.Generic.IComparer<uint>)))
			{
				System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.ToObject(L, 1);
				int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				int arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				System.Collections.Generic.IComparer<uint> arg2 = (System.Collections.Generic.IComparer<uint>)LuaInterface.ToLua.ToObject(L, 4);
				obj.Sort(arg0, arg1, arg2);
				return 0;
			}
		
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<uint>.Sort");
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes an array of Count elements copied from the list. Later changes to the list do not
	/// show in it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ToArray(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
			uint[] o = obj.ToArray();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// May lower Capacity toward Count to release unused storage. The elements and their order are
	/// unchanged.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TrimExcess(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
			obj.TrimExcess();
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes true when the predicate holds for every element. It stops at the first false result,
	/// and an empty list gives true.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TrueForAll(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
			System.Predicate<uint> arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);
			
			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Predicate<uint>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Predicate<uint>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<uint>), func) as System.Predicate<uint>;
			}
			
			bool o = obj.TrueForAll(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Registered as both .geti and get_Item, with the same checks and zero-based index as
	/// _get_this. An index that is negative or at least Count makes the indexer throw
	/// ArgumentOutOfRangeException.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Item(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
		    System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
		    int index = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
		    uint o = obj[index];
		    LuaInterface.LuaDLL.lua_pushnumber(L, o);

            return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Registered as both .seti and set_Item. It only replaces existing elements; use Add or Insert
	/// to grow the list.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Item(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
		    System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<uint>));
		    int index = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
		    uint val = (uint)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
		    obj[index] = val;

            return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Performs no argument-count check and reads slot 1 with ToObject followed by a plain cast. If
	/// slot 1 is nil, o stays null, reading Capacity throws NullReferenceException, and the catch
	/// replaces the message with the nil-index text. An object of another type fails the cast and
	/// keeps the exception's own message.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Capacity(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)o;
			int ret = obj.Capacity;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Capacity on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Uses the same nil handling as get_Capacity. The pushed Count is never larger than Capacity.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Count(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)o;
			int ret = obj.Count;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Count on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// The new capacity comes from slot 2 through luaL_checknumber. A value below Count throws
	/// ArgumentOutOfRangeException; for a list of 5 elements, 3 is rejected while 5 is accepted.
	/// When slot 1 is nil, the nil-index message is used instead.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Capacity(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Collections.Generic.List<uint> obj = (System.Collections.Generic.List<uint>)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.Capacity = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Capacity on a nil value" : e.Message);
		}
	}
}
