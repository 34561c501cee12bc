/// <summary>
/// Opens and closes the Lua class for Texture2D under Texture, adding no members.
/// </summary>
public class UnityEngine_Texture2DWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Texture2D), typeof(UnityEngine.Texture));
		L.EndClass();
	}
}
