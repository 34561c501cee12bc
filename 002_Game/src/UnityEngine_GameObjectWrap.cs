/// <summary>
/// Opens and closes the Lua class for GameObject under UnityEngine.Object, adding no members.
/// </summary>
public class UnityEngine_GameObjectWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.GameObject), typeof(UnityEngine.Object));
		L.EndClass();
	}
}
