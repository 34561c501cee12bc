/// <summary>
/// Opens and closes the Lua class for UIPanel under UIRect, adding no members.
/// </summary>
public class UIPanelWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIPanel), typeof(UIRect));
		L.EndClass();
	}
}
