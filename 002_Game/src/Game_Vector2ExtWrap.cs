/// <summary>
/// Registers Game.Vector2Ext for Lua, based on System.Object, with no members.
/// </summary>
public class Game_Vector2ExtWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Game.Vector2Ext), typeof(System.Object));
		L.EndClass();
	}
}
