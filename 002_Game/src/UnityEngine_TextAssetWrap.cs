/// <summary>
/// Opens and closes the Lua class for TextAsset under UnityEngine.Object, adding no members.
/// </summary>
public class UnityEngine_TextAssetWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.TextAsset), typeof(UnityEngine.Object));
		L.EndClass();
	}
}
