/// <summary>
/// Opens and closes the Lua class for Application with a null base, adding no members.
/// </summary>
public class UnityEngine_ApplicationWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Application), null);
		L.EndClass();
	}
}
