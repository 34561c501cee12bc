/// <summary>
/// Registers LuaDataTableItem for Lua, based on System.Object, with no members.
/// </summary>
public class LuaDataTableItemWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaDataTableItem), typeof(System.Object));
		L.EndClass();
	}
}
