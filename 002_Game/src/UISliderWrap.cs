/// <summary>
/// Opens and closes the Lua class for UISlider under UIProgressBar, adding no members.
/// </summary>
public class UISliderWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UISlider), typeof(UIProgressBar));
		L.EndClass();
	}
}
