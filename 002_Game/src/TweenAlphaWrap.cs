/// <summary>
/// Opens and closes the Lua class for TweenAlpha under UITweener, adding no members.
/// </summary>
public class TweenAlphaWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(TweenAlpha), typeof(UITweener));
		L.EndClass();
	}
}
