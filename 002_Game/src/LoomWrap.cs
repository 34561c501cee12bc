/// <summary>
/// Registers Loom for Lua under MonoBehaviour, adding no members.
/// </summary>
public class LoomWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Loom), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
