/// <summary>
/// Registers Manager for Lua with Base as its base, adding no members.
/// </summary>
public class ManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Manager), typeof(Base));
		L.EndClass();
	}
}
