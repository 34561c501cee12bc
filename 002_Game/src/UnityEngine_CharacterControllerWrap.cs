/// <summary>
/// Opens and closes the Lua class for CharacterController under Collider, adding no members.
/// </summary>
public class UnityEngine_CharacterControllerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.CharacterController), typeof(UnityEngine.Collider));
		L.EndClass();
	}
}
