/// <summary>
/// Opens and closes the Lua class for MeshCollider under Collider, adding no members.
/// </summary>
public class UnityEngine_MeshColliderWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.MeshCollider), typeof(UnityEngine.Collider));
		L.EndClass();
	}
}
