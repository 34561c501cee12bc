/// <summary>
/// Registers Dictionary&lt;int, float&gt;.Enumerator for Lua as a value type named plain
/// Enumerator, with no members.
/// </summary>
public class System_Collections_Generic_Dictionary_int_float_EnumeratorWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(System.Collections.Generic.Dictionary<int, float>.Enumerator), typeof(System.ValueType), "Enumerator");
		L.EndClass();
	}
}
