/// <summary>
/// Opens and closes the Lua class for UIWidgetContainer under MonoBehaviour, adding no members.
/// </summary>
public class UIWidgetContainerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIWidgetContainer), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
