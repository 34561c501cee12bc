/// <summary>
/// Registers HttpRequestLoader for Lua under MonoBehaviour, adding no members.
/// </summary>
public class HttpRequestLoaderWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(HttpRequestLoader), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
