/// <summary>
/// Opens and closes the Lua class for UIProgressBar under UIWidgetContainer, adding no members.
/// </summary>
public class UIProgressBarWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIProgressBar), typeof(UIWidgetContainer));
		L.EndClass();
	}
}
