/// <summary>
/// Opens and closes the Lua class for the enum QueueMode, adding no values.
/// </summary>
public class UnityEngine_QueueModeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.QueueMode), typeof(System.Enum));
		L.EndClass();
	}
}
