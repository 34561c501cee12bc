/// <summary>
/// Opens and closes the Lua class for UISprite under UIBasicSprite, adding no members.
/// </summary>
public class UISpriteWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UISprite), typeof(UIBasicSprite));
		L.EndClass();
	}
}
