/// <summary>
/// Registers the static LuaFramework.LuaHelper for Lua with no base or members.
/// </summary>
public class LuaFramework_LuaHelperWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.LuaHelper), null);
		L.EndClass();
	}
}
