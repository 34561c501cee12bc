/// <summary>
/// Opens and closes the Lua class for Screen with a null base, adding no members.
/// </summary>
public class UnityEngine_ScreenWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Screen), null);
		L.EndClass();
	}
}
