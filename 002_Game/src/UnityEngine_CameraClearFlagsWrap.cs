/// <summary>
/// Opens and closes the Lua class for the enum CameraClearFlags, adding no values.
/// </summary>
public class UnityEngine_CameraClearFlagsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.CameraClearFlags), typeof(System.Enum));
		L.EndClass();
	}
}
