/// <summary>
/// Opens and closes the Lua class for Component under UnityEngine.Object, adding no members.
/// </summary>
public class UnityEngine_ComponentWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Component), typeof(UnityEngine.Object));
		L.EndClass();
	}
}
