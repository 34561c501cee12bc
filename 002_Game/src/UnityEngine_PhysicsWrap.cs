/// <summary>
/// Opens and closes the Lua class for Physics with a null base, adding no members.
/// </summary>
public class UnityEngine_PhysicsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Physics), null);
		L.EndClass();
	}
}
