/// <summary>
/// Opens and closes the Lua class for the enum KeyCode, adding no values.
/// </summary>
public class UnityEngine_KeyCodeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.KeyCode), typeof(System.Enum));
		L.EndClass();
	}
}
