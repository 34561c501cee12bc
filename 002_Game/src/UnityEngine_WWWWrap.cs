/// <summary>
/// Opens and closes the Lua class for WWW under Object, adding no members.
/// </summary>
public class UnityEngine_WWWWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.WWW), typeof(System.Object));
		L.EndClass();
	}
}
