/// <summary>
/// Opens and closes the Lua class for Time with a null base, adding no members.
/// </summary>
public class UnityEngine_TimeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Time), null);
		L.EndClass();
	}
}
