/// <summary>
/// Registers LuaFramework.LuaBehaviour for Lua with Base as its base, no members.
/// </summary>
public class LuaFramework_LuaBehaviourWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.LuaBehaviour), typeof(Base));
		L.EndClass();
	}
}
