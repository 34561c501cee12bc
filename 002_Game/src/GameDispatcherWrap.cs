/// <summary>
/// Registers the static GameDispatcher for Lua with no base type or members.
/// </summary>
public class GameDispatcherWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(GameDispatcher), null);
		L.EndClass();
	}
}
