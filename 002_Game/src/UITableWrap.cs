/// <summary>
/// Opens and closes the Lua class for UITable under UIWidgetContainer, adding no members.
/// </summary>
public class UITableWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UITable), typeof(UIWidgetContainer));
		L.EndClass();
	}
}
