/// <summary>
/// Opens and closes the Lua class for Resources with a null base, adding no members.
/// </summary>
public class UnityEngine_ResourcesWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Resources), null);
		L.EndClass();
	}
}
