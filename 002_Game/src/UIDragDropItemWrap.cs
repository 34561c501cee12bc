/// <summary>
/// Opens and closes the Lua class for UIDragDropItem under MonoBehaviour, adding no members.
/// </summary>
public class UIDragDropItemWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIDragDropItem), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
