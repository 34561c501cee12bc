/// <summary>
/// Exposes System.MarshalByRefObject to Lua through the ToLua binding layer. Register declares the
/// class with System.Object as its base and maps three instance methods plus __tostring to static
/// callbacks, opened by BeginClass and closed by EndClass. Each callback checks the exact argument
/// count, takes the receiver from stack slot 1, calls the .NET method, pushes its single result and
/// returns 1 as the count of Lua return values. Any exception is handed to toluaL_exception, whose
/// value is returned instead.
/// </summary>
public class System_MarshalByRefObjectWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(System.MarshalByRefObject), typeof(System.Object), null);
		L.RegFunction("CreateObjRef", new LuaInterface.LuaCSFunction(CreateObjRef));
		L.RegFunction("GetLifetimeService", new LuaInterface.LuaCSFunction(GetLifetimeService));
		L.RegFunction("InitializeLifetimeService", new LuaInterface.LuaCSFunction(InitializeLifetimeService));
		// Lua's tostring on an instance goes through ToLua's shared op_ToString rather than a
		// generated callback.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateObjRef(System.IntPtr L)
	{
		try
		{
			// A Lua call such as obj:CreateObjRef(t) passes the receiver and the type, hence the
			// count of 2.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.MarshalByRefObject obj = (System.MarshalByRefObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.MarshalByRefObject));
			System.Type requestedType = (System.Type)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Type));
			System.Runtime.Remoting.ObjRef o = obj.CreateObjRef(requestedType);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetLifetimeService(System.IntPtr L)
	{
		try
		{
			// Only the receiver is expected, so obj:GetLifetimeService() passes exactly one value.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.MarshalByRefObject obj = (System.MarshalByRefObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.MarshalByRefObject));
			object o = obj.GetLifetimeService();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InitializeLifetimeService(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.MarshalByRefObject obj = (System.MarshalByRefObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.MarshalByRefObject));
			object o = obj.InitializeLifetimeService();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
}
