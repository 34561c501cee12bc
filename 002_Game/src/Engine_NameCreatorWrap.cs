/// <summary>
/// Registers Engine.NameCreator for Lua, based on System.Object, with no members.
/// </summary>
public class Engine_NameCreatorWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Engine.NameCreator), typeof(System.Object));
		L.EndClass();
	}
}
