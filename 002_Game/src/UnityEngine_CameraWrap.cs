/// <summary>
/// Opens and closes the Lua class for Camera under Behaviour, adding no members.
/// </summary>
public class UnityEngine_CameraWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Camera), typeof(UnityEngine.Behaviour));
		L.EndClass();
	}
}
