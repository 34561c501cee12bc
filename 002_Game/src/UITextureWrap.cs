/// <summary>
/// Opens and closes the Lua class for UITexture under UIBasicSprite, adding no members.
/// </summary>
public class UITextureWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UITexture), typeof(UIBasicSprite));
		L.EndClass();
	}
}
