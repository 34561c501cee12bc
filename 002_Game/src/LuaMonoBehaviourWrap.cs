/// <summary>
/// Registers LuaMonoBehaviour for Lua under MonoBehaviour, adding no members.
/// </summary>
public class LuaMonoBehaviourWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaMonoBehaviour), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
