/// <summary>
/// Opens and closes the Lua class for AssetBundle under UnityEngine.Object, adding no members.
/// </summary>
public class UnityEngine_AssetBundleWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.AssetBundle), typeof(UnityEngine.Object));
		L.EndClass();
	}
}
