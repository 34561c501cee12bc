/// <summary>
/// Opens and closes the Lua class for UIDragScrollView under MonoBehaviour, adding no members.
/// </summary>
public class UIDragScrollViewWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIDragScrollView), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
