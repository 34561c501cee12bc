/// <summary>
/// Registers HttpLoginRequestV2 for Lua under MonoBehaviour, adding no members.
/// </summary>
public class HttpLoginRequestV2Wrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(HttpLoginRequestV2), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
