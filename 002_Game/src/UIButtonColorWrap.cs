/// <summary>
/// Opens and closes the Lua class for UIButtonColor under UIWidgetContainer, adding no members.
/// </summary>
public class UIButtonColorWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIButtonColor), typeof(UIWidgetContainer));
		L.EndClass();
	}
}
