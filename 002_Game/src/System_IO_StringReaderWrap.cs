/// <summary>
/// Opens and closes the Lua class for StringReader under TextReader, adding no members.
/// </summary>
public class System_IO_StringReaderWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(System.IO.StringReader), typeof(System.IO.TextReader));
		L.EndClass();
	}
}
