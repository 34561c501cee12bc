/// <summary>
/// Opens and closes the Lua class for UIDebugLogin under MonoBehaviour, adding no members.
/// </summary>
public class UIDebugLoginWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIDebugLogin), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
