/// <summary>
/// Makes Engine.ByteArray usable from Lua scripts through ToLua. Register declares the class and
/// binds each Lua-visible name to one static callback. Each callback reads its arguments from the
/// Lua stack at L, calls the matching ByteArray member and pushes any result back. Instance methods
/// expect the ByteArray itself as argument 1, as a colon call such as ba:WriteInt(5) supplies, so
/// their argument counts include it. Every callback returns the number of values it pushed, and a
/// thrown C# exception becomes a Lua error in the calling script.
/// </summary>
public class Engine_ByteArrayWrap
{
	/// <summary>
	/// Holds no state; every member used by Register is static, so this constructor plays no part
	/// in the binding.
	/// </summary>
	public Engine_ByteArrayWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		// Opens the class table for Engine.ByteArray with object as its base type, so every
		// RegFunction and RegVar until EndClass lands on this class and EndClass has to come last.
		L.BeginClass(typeof(Engine.ByteArray), typeof(object), null);
		L.RegFunction("Reset", new LuaInterface.LuaCSFunction(Reset));
		// Lua scripts call this as ba:ToString(); Lua's own tostring(ba) goes through the
		// __tostring entry registered further down instead.
		L.RegFunction("ToString", new LuaInterface.LuaCSFunction(ToString));
		L.RegFunction("SetBufferSize", new LuaInterface.LuaCSFunction(SetBufferSize));
		L.RegFunction("InitBytesArray", new LuaInterface.LuaCSFunction(InitBytesArray));
		L.RegFunction("CreateFromSocketBuff", new LuaInterface.LuaCSFunction(CreateFromSocketBuff));
		L.RegFunction("CopyFromByteArray", new LuaInterface.LuaCSFunction(CopyFromByteArray));
		L.RegFunction("WriteBool", new LuaInterface.LuaCSFunction(WriteBool));
		L.RegFunction("WriteByte", new LuaInterface.LuaCSFunction(WriteByte));
		L.RegFunction("WriteBytes", new LuaInterface.LuaCSFunction(WriteBytes));
		L.RegFunction("WriteDouble", new LuaInterface.LuaCSFunction(WriteDouble));
		L.RegFunction("WriteFloat", new LuaInterface.LuaCSFunction(WriteFloat));
		L.RegFunction("WriteInt", new LuaInterface.LuaCSFunction(WriteInt));
		L.RegFunction("WriteUInt", new LuaInterface.LuaCSFunction(WriteUInt));
		L.RegFunction("WriteShort", new LuaInterface.LuaCSFunction(WriteShort));
		L.RegFunction("WriteUShort", new LuaInterface.LuaCSFunction(WriteUShort));
		L.RegFunction("WriteString", new LuaInterface.LuaCSFunction(WriteString));
		L.RegFunction("ReadBoolean", new LuaInterface.LuaCSFunction(ReadBoolean));
		L.RegFunction("ReadByte", new LuaInterface.LuaCSFunction(ReadByte));
		L.RegFunction("ReadBytes", new LuaInterface.LuaCSFunction(ReadBytes));
		L.RegFunction("ReadDouble", new LuaInterface.LuaCSFunction(ReadDouble));
		L.RegFunction("ReadFloat", new LuaInterface.LuaCSFunction(ReadFloat));
		L.RegFunction("ReadInt", new LuaInterface.LuaCSFunction(ReadInt));
		L.RegFunction("ReadUInt", new LuaInterface.LuaCSFunction(ReadUInt));
		L.RegFunction("ReadShort", new LuaInterface.LuaCSFunction(ReadShort));
		L.RegFunction("ReadUShort", new LuaInterface.LuaCSFunction(ReadUShort));
		L.RegFunction("ReadString", new LuaInterface.LuaCSFunction(ReadString));
		// Scripts create instances with Engine.ByteArray.New(...), and the constructor overload is
		// picked by argument count in _CreateEngine_ByteArray.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateEngine_ByteArray));
		// Metamethod used by Lua's tostring(); it is served by ToLua's shared helper rather than
		// by the ToString callback in this file.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// RegVar takes a getter and then a setter, so olddiposeFrom and _disposeFrom can be both
		// read and assigned from Lua.
		L.RegVar("olddiposeFrom", new LuaInterface.LuaCSFunction(get_olddiposeFrom), new LuaInterface.LuaCSFunction(set_olddiposeFrom));
		L.RegVar("_disposeFrom", new LuaInterface.LuaCSFunction(get__disposeFrom), new LuaInterface.LuaCSFunction(set__disposeFrom));
		// The null getter makes disposeFrom write-only from Lua: ba.disposeFrom = n works, but
		// reading ba.disposeFrom has no registered accessor.
		L.RegVar("disposeFrom", null, new LuaInterface.LuaCSFunction(set_disposeFrom));
		// Buff and Length pass a null setter, so Lua can read them but has no registered way to
		// assign them.
		L.RegVar("Buff", new LuaInterface.LuaCSFunction(get_Buff), null);
		L.RegVar("Length", new LuaInterface.LuaCSFunction(get_Length), null);
		// Postion, spelled as on the C# type, has both accessors so scripts can read it and set it
		// directly.
		L.RegVar("Postion", new LuaInterface.LuaCSFunction(get_Postion), new LuaInterface.LuaCSFunction(set_Postion));
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets native Lua call this static method through a function pointer, which
	/// ahead-of-time compiled Mono builds require for callbacks.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateEngine_ByteArray(System.IntPtr L)
	{
		try
		{
			// New is called with a dot, so no self argument is counted: New() gives 0 and
			// New(1024) gives 1.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Engine.ByteArray obj = new Engine.ByteArray();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Int32)))
			{
				// The Lua number is truncated toward zero, so New(10.7) passes 10 to the
				// ByteArray(int) constructor.
				System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
				Engine.ByteArray obj = new Engine.ByteArray(arg0);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}

			// Reached for any other call shape, such as New(1, 2) or New("x"), and raises a Lua
			// error that names the constructor.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Engine.ByteArray.New");
		}
		catch (System.Exception e)
		{
			// The C# exception is passed to toluaL_exception, which raises it as a Lua error in
			// the calling script rather than letting it unwind through native Lua code.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Reset(System.IntPtr L)
	{
		try
		{
			// Exactly one argument is allowed, the ByteArray from ba:Reset(); a call with a
			// different count fails here before the object is touched.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject raises a Lua error when argument 1 holds some type other than
			// Engine.ByteArray.
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			obj.Reset();
			// Nothing is pushed, so the Lua call returns no values.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ToString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			string o = obj.ToString();
			// The C# string is pushed as the single Lua return value.
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SetBufferSize(System.IntPtr L)
	{
		try
		{
			// Two arguments: the ByteArray and the requested size.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			// Fractional sizes are truncated, so SetBufferSize(63.9) passes 63.
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.SetBufferSize(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int InitBytesArray(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			// ToLua converts argument 2 to a C# byte array, and argument 3 is a number truncated
			// to Int32; both go to InitBytesArray unchanged.
			System.Byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 2);
			System.Int32 arg1 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.InitBytesArray(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int CreateFromSocketBuff(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			System.Byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 2);
			System.Int32 arg1 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			// The bool from CreateFromSocketBuff becomes the only Lua return value.
			bool o = obj.CreateFromSocketBuff(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int CopyFromByteArray(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			System.Byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 2);
			System.Int32 arg1 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			// CopyFromByteArray takes both values by ref, and Lua has no ref parameters, so
			// whatever arg0 and arg1 hold after the call is pushed back as extra results.
			bool o = obj.CopyFromByteArray(ref arg0, ref arg1);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			LuaInterface.ToLua.Push(L, arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, arg1);
			// Lua receives three values in order, the bool, the byte buffer from arg0 and the
			// integer from arg1, as in local ok, buf, n = ba:CopyFromByteArray(buf, n).
			return 3;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int WriteBool(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			// Argument 2 is read as a Lua boolean before being passed to WriteBool.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.WriteBool(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int WriteByte(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			// The value reaches WriteByte as an Int32 truncated from the Lua number; this wrapper
			// does no range check, so 300 arrives as 300.
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.WriteByte(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int WriteBytes(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			// Both the receiver and argument 2 are checked as Engine.ByteArray objects before
			// obj.WriteBytes runs.
			Engine.ByteArray arg0 = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 2, typeof(Engine.ByteArray));
			obj.WriteBytes(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int WriteDouble(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			// luaL_checknumber yields a double, so the value reaches WriteDouble without
			// conversion loss.
			System.Double arg0 = (System.Double)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.WriteDouble(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int WriteFloat(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			// The double is narrowed to float, so WriteFloat(0.1) stores the nearest float, about
			// 0.100000001490116.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.WriteFloat(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int WriteInt(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			// Truncated toward zero: 7.9 is written as 7 and -7.9 as -7.
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.WriteInt(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int WriteUInt(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			// Converted straight from the double to UInt32, so whole numbers from 0 to 4294967295
			// pass through intact.
			System.UInt32 arg0 = (System.UInt32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.WriteUInt(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int WriteShort(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			// As with WriteByte, the value travels as an Int32 and this wrapper applies no short
			// range check, so 40000 reaches WriteShort as 40000.
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.WriteShort(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int WriteUShort(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			// Also passed as an Int32; any limiting to the unsigned short range is left to
			// WriteUShort itself.
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.WriteUShort(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int WriteString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			// CheckString reads argument 2 as a C# string for WriteString.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.WriteString(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ReadBoolean(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			// The boolean from ReadBoolean becomes the only Lua return value.
			bool o = obj.ReadBoolean();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ReadByte(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			byte o = obj.ReadByte();
			// The byte is widened to a Lua number, so a stored 0xFF arrives as 255.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ReadBytes(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			Engine.ByteArray o = obj.ReadBytes();
			// The result is pushed as a ByteArray object, so the script can go on calling methods
			// such as ReadInt on it.
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ReadDouble(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			double o = obj.ReadDouble();
			// A double converts to a Lua number without change.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ReadFloat(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			// The float widens to double exactly, but a value stored by WriteFloat(0.1) reads back
			// as about 0.100000001490116, not 0.1.
			float o = obj.ReadFloat();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ReadInt(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			int o = obj.ReadInt();
			// Pushed with lua_pushinteger, while the other integer reads in this file use
			// lua_pushnumber.
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ReadUInt(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			uint o = obj.ReadUInt();
			// A double holds every UInt32 value exactly, so 4294967295 reaches Lua unchanged and
			// is not wrapped to a negative number.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ReadShort(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			short o = obj.ReadShort();
			// The signed short is widened to a Lua number, so negative values keep their sign.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ReadUShort(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			ushort o = obj.ReadUShort();
			// The unsigned short is widened to a Lua number in the range 0 to 65535.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ReadString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Engine.ByteArray obj = (Engine.ByteArray)LuaInterface.ToLua.CheckObject(L, 1, typeof(Engine.ByteArray));
			string o = obj.ReadString();
			// The string from ReadString becomes the only Lua return value.
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_olddiposeFrom(System.IntPtr L)
	{
		// Declared before the try so the catch can tell whether the receiver was nil (o still
		// null) and choose its message.
		object o = null;

		try
		{
			// ToObject does no type check; a nil receiver leaves o null and makes the field access
			// throw, while a receiver of another type fails at the cast on the next line.
			o = LuaInterface.ToLua.ToObject(L, 1);
			Engine.ByteArray obj = (Engine.ByteArray)o;
			System.Int32 ret = obj.olddiposeFrom;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// With o null the script gets a plain "attempt to index olddiposeFrom on a nil value"
			// error; otherwise the exception's own message is passed on.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index olddiposeFrom on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get__disposeFrom(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Engine.ByteArray obj = (Engine.ByteArray)o;
			// Same pattern as get_olddiposeFrom; the Int32 field is pushed as a Lua integer.
			System.Int32 ret = obj._disposeFrom;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _disposeFrom on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Buff(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Engine.ByteArray obj = (Engine.ByteArray)o;
			System.Byte[] ret = obj.Buff;
			// The byte array in Buff is pushed through ToLua's generic Push overload rather than a
			// typed LuaDLL push.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Buff on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Length(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Engine.ByteArray obj = (Engine.ByteArray)o;
			// Read-only from Lua, because Register gives Length no setter.
			System.Int32 ret = obj.Length;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Length on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Postion(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Engine.ByteArray obj = (Engine.ByteArray)o;
			// Same pattern; the nil check in the catch names Postion in its message.
			System.Int32 ret = obj.Postion;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Postion on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_olddiposeFrom(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Engine.ByteArray obj = (Engine.ByteArray)o;
			// An assignment such as ba.olddiposeFrom = 5 arrives as (ba, 5): argument 2 is the new
			// value, truncated to Int32.
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.olddiposeFrom = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index olddiposeFrom on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set__disposeFrom(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Engine.ByteArray obj = (Engine.ByteArray)o;
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// Argument 2 is stored in _disposeFrom after the same truncation to Int32.
			obj._disposeFrom = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _disposeFrom on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_disposeFrom(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Engine.ByteArray obj = (Engine.ByteArray)o;
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// Assignment is the only access Lua has to disposeFrom, because Register pairs this
			// setter with a null getter.
			obj.disposeFrom = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index disposeFrom on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Postion(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Engine.ByteArray obj = (Engine.ByteArray)o;
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// ba.Postion = 4 arrives here as (ba, 4) and assigns the C# property directly; a value
			// such as 4.5 is stored as 4.
			obj.Postion = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Postion on a nil value" : e.Message);
		}
	}
}
