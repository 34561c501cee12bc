/// <summary>
/// Opens and closes the Lua class for MeshRenderer under Renderer, adding no members.
/// </summary>
public class UnityEngine_MeshRendererWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.MeshRenderer), typeof(UnityEngine.Renderer));
		L.EndClass();
	}
}
