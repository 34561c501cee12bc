/// <summary>
/// Registers Game.ControllerSetup for Lua, based on System.Object, with no members.
/// </summary>
public class Game_ControllerSetupWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Game.ControllerSetup), typeof(System.Object));
		L.EndClass();
	}
}
