/// <summary>
/// Opens and closes the Lua class for SystemInfo with a null base, adding no members.
/// </summary>
public class UnityEngine_SystemInfoWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.SystemInfo), null);
		L.EndClass();
	}
}
