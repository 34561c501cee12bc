/// <summary>
/// Opens and closes the Lua class for UIPopupList under UIWidgetContainer, adding no members.
/// </summary>
public class UIPopupListWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIPopupList), typeof(UIWidgetContainer));
		L.EndClass();
	}
}
