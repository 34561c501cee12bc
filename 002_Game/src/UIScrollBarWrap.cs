/// <summary>
/// Opens and closes the Lua class for UIScrollBar under UISlider, adding no members.
/// </summary>
public class UIScrollBarWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIScrollBar), typeof(UISlider));
		L.EndClass();
	}
}
