/// <summary>
/// Registers MessageBox for Lua under MonoBehaviour, adding no members.
/// </summary>
public class MessageBoxWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(MessageBox), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
