/// <summary>
/// Registers Singleton&lt;PopUpManager&gt; for Lua as Singleton_PopUpManager, with no members.
/// </summary>
public class Singleton_PopUpManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Singleton<PopUpManager>), typeof(System.Object), "Singleton_PopUpManager");
		L.EndClass();
	}
}
