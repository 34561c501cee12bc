/// <summary>
/// Opens and closes the Lua class for UIDebugServerSelect under MonoBehaviour, adding no members.
/// </summary>
public class UIDebugServerSelectWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIDebugServerSelect), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
