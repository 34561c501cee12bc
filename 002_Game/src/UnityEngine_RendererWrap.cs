/// <summary>
/// Opens and closes the Lua class for Renderer under Component, adding no members.
/// </summary>
public class UnityEngine_RendererWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Renderer), typeof(UnityEngine.Component));
		L.EndClass();
	}
}
