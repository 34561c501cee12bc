/// <summary>
/// Registers Engine.GameDefine for Lua, based on System.Object, with no members.
/// </summary>
public class Engine_GameDefineWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Engine.GameDefine), typeof(System.Object));
		L.EndClass();
	}
}
