/// <summary>
/// Opens and closes the Lua class for the enum TextureFormat, adding no values.
/// </summary>
public class UnityEngine_TextureFormatWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.TextureFormat), typeof(System.Enum));
		L.EndClass();
	}
}
