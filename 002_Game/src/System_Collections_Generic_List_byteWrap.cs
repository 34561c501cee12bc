/// <summary>
/// Opens and closes Lua class List_byte for List&lt;byte&gt; over Object, adding no members.
/// </summary>
public class System_Collections_Generic_List_byteWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(System.Collections.Generic.List<byte>), typeof(System.Object), "List_byte");
		L.EndClass();
	}
}
