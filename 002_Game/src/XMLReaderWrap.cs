/// <summary>
/// Opens and closes the Lua class for XMLReader under Object, adding no members.
/// </summary>
public class XMLReaderWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(XMLReader), typeof(System.Object));
		L.EndClass();
	}
}
