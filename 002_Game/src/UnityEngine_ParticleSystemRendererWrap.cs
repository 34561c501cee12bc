/// <summary>
/// Opens and closes the Lua class for ParticleSystemRenderer under Renderer, adding no members.
/// </summary>
public class UnityEngine_ParticleSystemRendererWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.ParticleSystemRenderer), typeof(UnityEngine.Renderer));
		L.EndClass();
	}
}
