/// <summary>
/// Opens and closes the Lua class for BoxCollider2D under Collider2D, adding no members.
/// </summary>
public class UnityEngine_BoxCollider2DWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.BoxCollider2D), typeof(UnityEngine.Collider2D));
		L.EndClass();
	}
}
