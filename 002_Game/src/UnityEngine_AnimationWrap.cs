/// <summary>
/// Opens and closes the Lua class for Animation under Behaviour, adding no members.
/// </summary>
public class UnityEngine_AnimationWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Animation), typeof(UnityEngine.Behaviour));
		L.EndClass();
	}
}
