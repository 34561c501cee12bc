/// <summary>
/// Opens and closes the Lua class for ParticleAnimator under Component, adding no members.
/// </summary>
public class UnityEngine_ParticleAnimatorWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.ParticleAnimator), typeof(UnityEngine.Component));
		L.EndClass();
	}
}
