/// <summary>
/// Opens and closes the Lua class for CapsuleCollider under Collider, adding no members.
/// </summary>
public class UnityEngine_CapsuleColliderWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.CapsuleCollider), typeof(UnityEngine.Collider));
		L.EndClass();
	}
}
