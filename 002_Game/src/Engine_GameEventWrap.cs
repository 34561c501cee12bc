/// <summary>
/// Registers Engine.GameEvent for Lua, based on System.Object, with no members.
/// </summary>
public class Engine_GameEventWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Engine.GameEvent), typeof(System.Object));
		L.EndClass();
	}
}
