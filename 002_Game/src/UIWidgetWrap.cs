/// <summary>
/// Opens and closes the Lua class for UIWidget under UIRect, adding no members.
/// </summary>
public class UIWidgetWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIWidget), typeof(UIRect));
		L.EndClass();
	}
}
