/// <summary>
/// Opens and closes the Lua class for the enum LightType, adding no values.
/// </summary>
public class UnityEngine_LightTypeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.LightType), typeof(System.Enum));
		L.EndClass();
	}
}
