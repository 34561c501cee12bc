/// <summary>
/// Registers LuaFramework.LuaManager for Lua under MonoBehaviour, adding no members.
/// </summary>
public class LuaFramework_LuaManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.LuaManager), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
