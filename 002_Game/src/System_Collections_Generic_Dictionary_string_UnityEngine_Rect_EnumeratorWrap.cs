/// <summary>
/// Opens and closes Lua class Enumerator for Dictionary&lt;string, Rect&gt;.Enumerator over
/// ValueType, adding no members.
/// </summary>
public class System_Collections_Generic_Dictionary_string_UnityEngine_Rect_EnumeratorWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(System.Collections.Generic.Dictionary<string, UnityEngine.Rect>.Enumerator), typeof(System.ValueType), "Enumerator");
		L.EndClass();
	}
}
