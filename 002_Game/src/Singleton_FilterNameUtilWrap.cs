/// <summary>
/// Registers Singleton&lt;FilterNameUtil&gt; for Lua as Singleton_FilterNameUtil, with no members.
/// </summary>
public class Singleton_FilterNameUtilWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Singleton<FilterNameUtil>), typeof(System.Object), "Singleton_FilterNameUtil");
		L.EndClass();
	}
}
