/// <summary>
/// Opens and closes the Lua class for UIAnchor under MonoBehaviour, adding no members.
/// </summary>
public class UIAnchorWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIAnchor), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
