/// <summary>
/// Opens and closes the Lua class for Resolution under ValueType, adding no members.
/// </summary>
public class UnityEngine_ResolutionWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Resolution), typeof(System.ValueType));
		L.EndClass();
	}
}
