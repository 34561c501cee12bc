/// <summary>
/// Registers FilterNameUtil for Lua, based on its Singleton base, with no members.
/// </summary>
public class FilterNameUtilWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(FilterNameUtil), typeof(Singleton<FilterNameUtil>));
		L.EndClass();
	}
}
