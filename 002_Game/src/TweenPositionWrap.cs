/// <summary>
/// Opens and closes the Lua class for TweenPosition under UITweener, adding no members.
/// </summary>
public class TweenPositionWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(TweenPosition), typeof(UITweener));
		L.EndClass();
	}
}
