/// <summary>
/// Opens and closes the Lua class for SpriteRenderer under Renderer, adding no members.
/// </summary>
public class UnityEngine_SpriteRendererWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.SpriteRenderer), typeof(UnityEngine.Renderer));
		L.EndClass();
	}
}
