/// <summary>
/// Registers Game.ObjectCache for Lua, based on System.Object, adding no members.
/// </summary>
public class Game_ObjectCacheWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Game.ObjectCache), typeof(System.Object));
		L.EndClass();
	}
}
