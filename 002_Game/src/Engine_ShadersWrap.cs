/// <summary>
/// Registers Engine.Shaders for Lua, based on System.Object, with no members.
/// </summary>
public class Engine_ShadersWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Engine.Shaders), typeof(System.Object));
		L.EndClass();
	}
}
