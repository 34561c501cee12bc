/// <summary>
/// Registers HalfScreenEditBoxListener for Lua under MonoBehaviour, with no members of its own.
/// </summary>
public class HalfScreenEditBoxListenerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(HalfScreenEditBoxListener), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
