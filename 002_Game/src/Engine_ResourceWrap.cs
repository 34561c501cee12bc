/// <summary>
/// Registers Engine.Resource for Lua, based on System.Object, with no members.
/// </summary>
public class Engine_ResourceWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Engine.Resource), typeof(System.Object));
		L.EndClass();
	}
}
