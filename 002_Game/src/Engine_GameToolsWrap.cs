/// <summary>
/// Registers Engine.GameTools for Lua, based on System.Object, with no members.
/// </summary>
public class Engine_GameToolsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Engine.GameTools), typeof(System.Object));
		L.EndClass();
	}
}
