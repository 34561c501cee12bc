/// <summary>
/// Opens and closes the Lua class for Light under Behaviour, adding no members.
/// </summary>
public class UnityEngine_LightWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Light), typeof(UnityEngine.Behaviour));
		L.EndClass();
	}
}
