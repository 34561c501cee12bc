/// <summary>
/// Opens and closes the Lua class for ParticleSystem under Component, adding no members.
/// </summary>
public class UnityEngine_ParticleSystemWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.ParticleSystem), typeof(UnityEngine.Component));
		L.EndClass();
	}
}
