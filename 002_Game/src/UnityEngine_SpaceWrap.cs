/// <summary>
/// Opens and closes the Lua class for the enum Space, adding no values.
/// </summary>
public class UnityEngine_SpaceWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Space), typeof(System.Enum));
		L.EndClass();
	}
}
