/// <summary>
/// Opens and closes Lua class List_System_Collections_Generic_KeyValuePair_int_float for a list of
/// int-float pairs, based on Object, with no members added.
/// </summary>
public class System_Collections_Generic_List_System_Collections_Generic_KeyValuePair_int_floatWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, float>>), typeof(System.Object), "List_System_Collections_Generic_KeyValuePair_int_float");
		L.EndClass();
	}
}
