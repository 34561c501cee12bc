/// <summary>
/// Registers Engine.LuaComponent for Lua, based on MonoBehaviour, with no members.
/// </summary>
public class Engine_LuaComponentWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Engine.LuaComponent), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
