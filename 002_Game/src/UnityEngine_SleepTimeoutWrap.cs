/// <summary>
/// Opens and closes the Lua class for SleepTimeout with a null base, adding no members.
/// </summary>
public class UnityEngine_SleepTimeoutWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.SleepTimeout), null);
		L.EndClass();
	}
}
