/// <summary>
/// Opens and closes Lua class List_ulong for List&lt;ulong&gt; over Object, adding no members.
/// </summary>
public class System_Collections_Generic_List_ulongWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(System.Collections.Generic.List<ulong>), typeof(System.Object), "List_ulong");
		L.EndClass();
	}
}
