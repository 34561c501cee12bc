/// <summary>
/// Registers GameSettings for Lua as a System.Object subclass without members.
/// </summary>
public class GameSettingsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(GameSettings), typeof(System.Object));
		L.EndClass();
	}
}
