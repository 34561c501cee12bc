/// <summary>
/// Opens and closes the Lua class for UIEventListener under MonoBehaviour, adding no members.
/// </summary>
public class UIEventListenerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIEventListener), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
