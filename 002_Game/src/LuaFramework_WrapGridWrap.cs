/// <summary>
/// Registers LuaFramework.WrapGrid for Lua under MonoBehaviour, with no members of its own.
/// </summary>
public class LuaFramework_WrapGridWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.WrapGrid), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
