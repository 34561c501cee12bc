/// <summary>
/// Opens and closes the Lua class for UIButton under UIButtonColor, adding no members.
/// </summary>
public class UIButtonWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIButton), typeof(UIButtonColor));
		L.EndClass();
	}
}
