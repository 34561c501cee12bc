/// <summary>
/// Opens and closes Lua class List_string for List&lt;string&gt; over Object, adding no members.
/// </summary>
public class System_Collections_Generic_List_stringWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(System.Collections.Generic.List<string>), typeof(System.Object), "List_string");
		L.EndClass();
	}
}
