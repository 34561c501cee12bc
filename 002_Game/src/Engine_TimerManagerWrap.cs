/// <summary>
/// Registers Engine.TimerManager for Lua, based on System.Object, with no members.
/// </summary>
public class Engine_TimerManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Engine.TimerManager), typeof(System.Object));
		L.EndClass();
	}
}
