/// <summary>
/// Registers Engine.ResourceManagerForLua for Lua, based on System.Object, with no members.
/// </summary>
public class Engine_ResourceManagerForLuaWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Engine.ResourceManagerForLua), typeof(System.Object));
		L.EndClass();
	}
}
