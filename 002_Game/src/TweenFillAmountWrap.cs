/// <summary>
/// Opens and closes the Lua class for TweenFillAmount under UITweener, adding no members.
/// </summary>
public class TweenFillAmountWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(TweenFillAmount), typeof(UITweener));
		L.EndClass();
	}
}
