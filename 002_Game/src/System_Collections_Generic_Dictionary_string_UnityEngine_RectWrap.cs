/// <summary>
/// Registers Dictionary&lt;string, Rect&gt; for Lua under the name
/// Dictionary_string_UnityEngine_Rect, with no members added.
/// </summary>
public class System_Collections_Generic_Dictionary_string_UnityEngine_RectWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(System.Collections.Generic.Dictionary<string, UnityEngine.Rect>), typeof(System.Object), "Dictionary_string_UnityEngine_Rect");
		L.EndClass();
	}
}
