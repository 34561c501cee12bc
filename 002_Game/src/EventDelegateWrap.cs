/// <summary>
/// Registers EventDelegate for Lua, based on System.Object, with no members.
/// </summary>
public class EventDelegateWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(EventDelegate), typeof(System.Object));
		L.EndClass();
	}
}
