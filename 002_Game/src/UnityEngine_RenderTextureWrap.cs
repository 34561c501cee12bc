/// <summary>
/// Opens and closes the Lua class for RenderTexture under Texture, adding no members.
/// </summary>
public class UnityEngine_RenderTextureWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.RenderTexture), typeof(UnityEngine.Texture));
		L.EndClass();
	}
}
