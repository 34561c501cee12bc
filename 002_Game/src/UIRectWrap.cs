/// <summary>
/// Opens and closes the Lua class for UIRect under MonoBehaviour, adding no members.
/// </summary>
public class UIRectWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIRect), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
