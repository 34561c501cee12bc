/// <summary>
/// Registers OBDAVIA.MobileMovieManager for Lua under MonoBehaviour, adding no members.
/// </summary>
public class OBDAVIA_MobileMovieManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(OBDAVIA.MobileMovieManager), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
