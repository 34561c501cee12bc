/// <summary>
/// Opens and closes the Lua class for BoxCollider under Collider, adding no members.
/// </summary>
public class UnityEngine_BoxColliderWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.BoxCollider), typeof(UnityEngine.Collider));
		L.EndClass();
	}
}
