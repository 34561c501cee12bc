/// <summary>
/// Opens and closes the Lua class for ParticleEmitter under Component, adding no members.
/// </summary>
public class UnityEngine_ParticleEmitterWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.ParticleEmitter), typeof(UnityEngine.Component));
		L.EndClass();
	}
}
