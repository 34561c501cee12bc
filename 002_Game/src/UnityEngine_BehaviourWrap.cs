/// <summary>
/// Opens and closes the Lua class for Behaviour under Component, adding no members.
/// </summary>
public class UnityEngine_BehaviourWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Behaviour), typeof(UnityEngine.Component));
		L.EndClass();
	}
}
