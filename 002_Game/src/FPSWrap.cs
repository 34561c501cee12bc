/// <summary>
/// Registers FPS for Lua, based on MonoBehaviour, with no members.
/// </summary>
public class FPSWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(FPS), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
