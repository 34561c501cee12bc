/// <summary>
/// Opens and closes the Lua class for Texture under UnityEngine.Object, adding no members.
/// </summary>
public class UnityEngine_TextureWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Texture), typeof(UnityEngine.Object));
		L.EndClass();
	}
}
