/// <summary>
/// Opens and closes the Lua class for the enum WrapMode, adding no values.
/// </summary>
public class UnityEngine_WrapModeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.WrapMode), typeof(System.Enum));
		L.EndClass();
	}
}
