/// <summary>
/// Opens and closes Lua class List_long for List&lt;long&gt; over Object, adding no members.
/// </summary>
public class System_Collections_Generic_List_longWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(System.Collections.Generic.List<long>), typeof(System.Object), "List_long");
		L.EndClass();
	}
}
