/// <summary>
/// Registers PrepareAssetsLoaderMgr for Lua under MonoBehaviour, adding no members.
/// </summary>
public class PrepareAssetsLoaderMgrWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(PrepareAssetsLoaderMgr), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
