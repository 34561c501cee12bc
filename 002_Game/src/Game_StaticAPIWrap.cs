/// <summary>
/// Registers Game.StaticAPI for Lua under System.Object with an empty member list.
/// </summary>
public class Game_StaticAPIWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Game.StaticAPI), typeof(System.Object));
		L.EndClass();
	}
}
