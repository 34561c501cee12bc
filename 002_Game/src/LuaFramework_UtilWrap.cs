/// <summary>
/// Registers LuaFramework.Util for Lua, based on System.Object, with no members.
/// </summary>
public class LuaFramework_UtilWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.Util), typeof(System.Object));
		L.EndClass();
	}
}
