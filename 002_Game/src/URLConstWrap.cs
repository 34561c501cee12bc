/// <summary>
/// Opens and closes the Lua class for URLConst under Object, adding no members.
/// </summary>
public class URLConstWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(URLConst), typeof(System.Object));
		L.EndClass();
	}
}
