/// <summary>
/// Opens and closes the Lua class for TextReader under MarshalByRefObject, adding no members.
/// </summary>
public class System_IO_TextReaderWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(System.IO.TextReader), typeof(System.MarshalByRefObject));
		L.EndClass();
	}
}
