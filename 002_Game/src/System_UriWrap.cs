/// <summary>
/// Opens and closes the Lua class for Uri under Object, adding no members.
/// </summary>
public class System_UriWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(System.Uri), typeof(System.Object));
		L.EndClass();
	}
}
