/// <summary>
/// Registers PopUpManager for Lua with Singleton&lt;PopUpManager&gt; as its base, no members.
/// </summary>
public class PopUpManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(PopUpManager), typeof(Singleton<PopUpManager>));
		L.EndClass();
	}
}
