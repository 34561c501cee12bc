/// <summary>
/// Opens and closes the Lua class for TweenScale under UITweener, adding no members.
/// </summary>
public class TweenScaleWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(TweenScale), typeof(UITweener));
		L.EndClass();
	}
}
