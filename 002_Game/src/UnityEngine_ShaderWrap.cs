/// <summary>
/// Opens and closes the Lua class for Shader under UnityEngine.Object, adding no members.
/// </summary>
public class UnityEngine_ShaderWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Shader), typeof(UnityEngine.Object));
		L.EndClass();
	}
}
