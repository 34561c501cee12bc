/// <summary>
/// Opens and closes the Lua class for Collider2D under Behaviour, adding no members.
/// </summary>
public class UnityEngine_Collider2DWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Collider2D), typeof(UnityEngine.Behaviour));
		L.EndClass();
	}
}
