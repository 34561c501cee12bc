/// <summary>
/// Opens and closes the Lua class for UIScrollView under MonoBehaviour, adding no members.
/// </summary>
public class UIScrollViewWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIScrollView), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
