/// <summary>
/// Registers Engine.NetSocketManager for Lua, based on EventDispatcher, with no members.
/// </summary>
public class Engine_NetSocketManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Engine.NetSocketManager), typeof(Engine.EventDispatcher));
		L.EndClass();
	}
}
