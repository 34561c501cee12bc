/// <summary>
/// Registers LuaPanel for Lua under MonoBehaviour, with no members of its own.
/// </summary>
public class LuaPanelWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaPanel), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
