/// <summary>
/// Registers GameConfig with Lua, based on System.Object, adding no members.
/// </summary>
public class GameConfigWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(GameConfig), typeof(System.Object));
		L.EndClass();
	}
}
