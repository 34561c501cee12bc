/// <summary>
/// Registers OBDAVIA.MobileMovieTexture for Lua under MonoBehaviour, with no members of its own.
/// </summary>
public class OBDAVIA_MobileMovieTextureWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(OBDAVIA.MobileMovieTexture), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
