/// <summary>
/// Opens and closes the Lua class for SphereCollider under Collider, adding no members.
/// </summary>
public class UnityEngine_SphereColliderWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.SphereCollider), typeof(UnityEngine.Collider));
		L.EndClass();
	}
}
