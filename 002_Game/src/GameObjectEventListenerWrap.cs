/// <summary>
/// Registers GameObjectEventListener for Lua under MonoBehaviour, exposing no members of its own.
/// </summary>
public class GameObjectEventListenerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(GameObjectEventListener), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
