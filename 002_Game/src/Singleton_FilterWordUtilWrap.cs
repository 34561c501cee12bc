/// <summary>
/// Registers Singleton&lt;FilterWordUtil&gt; for Lua as Singleton_FilterWordUtil, with no members.
/// </summary>
public class Singleton_FilterWordUtilWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Singleton<FilterWordUtil>), typeof(System.Object), "Singleton_FilterWordUtil");
		L.EndClass();
	}
}
