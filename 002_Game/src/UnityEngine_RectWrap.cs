/// <summary>
/// Opens and closes the Lua class for Rect under ValueType, adding no members.
/// </summary>
public class UnityEngine_RectWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Rect), typeof(System.ValueType));
		L.EndClass();
	}
}
