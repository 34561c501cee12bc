/// <summary>
/// Opens and closes the Lua class for the enum PlayMode, adding no values.
/// </summary>
public class UnityEngine_PlayModeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.PlayMode), typeof(System.Enum));
		L.EndClass();
	}
}
