/// <summary>
/// Registers Engine.ResourceManager for Lua, based on System.Object, with no members.
/// </summary>
public class Engine_ResourceManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Engine.ResourceManager), typeof(System.Object));
		L.EndClass();
	}
}
