/// <summary>
/// Opens and closes the Lua class for Rigidbody under Component, adding no members.
/// </summary>
public class UnityEngine_RigidbodyWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Rigidbody), typeof(UnityEngine.Component));
		L.EndClass();
	}
}
