/// <summary>
/// Opens and closes the Lua class for PlayerPrefs with a null base, adding no members.
/// </summary>
public class UnityEngine_PlayerPrefsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.PlayerPrefs), null);
		L.EndClass();
	}
}
