/// <summary>
/// Opens and closes the Lua class for UIGrid under UIWidgetContainer, adding no members.
/// </summary>
public class UIGridWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIGrid), typeof(UIWidgetContainer));
		L.EndClass();
	}
}
