/// <summary>
/// Opens and closes the Lua class for the enum DepthTextureMode, adding no values.
/// </summary>
public class UnityEngine_DepthTextureModeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.DepthTextureMode), typeof(System.Enum));
		L.EndClass();
	}
}
