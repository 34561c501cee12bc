/// <summary>
/// Binds Engine.AtlasJsonParser into Lua with System.Object as its base type. Lua gets a
/// zero-argument New constructor and a static ParseFrameData, which takes a TextAsset and pushes
/// back the resulting string-to-Rect dictionary as a single object.
/// </summary>
public class Engine_AtlasJsonParserWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Engine.AtlasJsonParser), typeof(System.Object));
		L.RegFunction("ParseFrameData", ParseFrameData);
		L.RegFunction("New", _CreateEngine_AtlasJsonParser);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateEngine_AtlasJsonParser(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments passed. Only a call with zero arguments
			// builds a parser; any other count raises through luaL_throw.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Engine.AtlasJsonParser obj = new Engine.AtlasJsonParser();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Engine.AtlasJsonParser.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ParseFrameData(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckUnityObject requires slot 1 to hold a TextAsset and raises otherwise.
			UnityEngine.TextAsset arg0 = (UnityEngine.TextAsset)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.TextAsset));
			System.Collections.Generic.Dictionary<string, UnityEngine.Rect> o = Engine.AtlasJsonParser.ParseFrameData(arg0);
			// The dictionary is pushed as one object, so this returns 1.
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
