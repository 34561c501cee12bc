/// <summary>
/// Opens and closes the Lua class for com.engine.utils.LuaTableUtil under Object, adding no
/// members.
/// </summary>
public class com_engine_utils_LuaTableUtilWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(com.engine.utils.LuaTableUtil), typeof(System.Object));
		L.EndClass();
	}
}
