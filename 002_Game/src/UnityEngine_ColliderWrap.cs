/// <summary>
/// Opens and closes the Lua class for Collider under Component, adding no members.
/// </summary>
public class UnityEngine_ColliderWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Collider), typeof(UnityEngine.Component));
		L.EndClass();
	}
}
