/// <summary>
/// Opens and closes the Lua class for ParticleRenderer under Renderer, adding no members.
/// </summary>
public class UnityEngine_ParticleRendererWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.ParticleRenderer), typeof(UnityEngine.Renderer));
		L.EndClass();
	}
}
