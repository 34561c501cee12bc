/// <summary>
/// Opens and closes the Lua class for Sprite under UnityEngine.Object, adding no members.
/// </summary>
public class UnityEngine_SpriteWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Sprite), typeof(UnityEngine.Object));
		L.EndClass();
	}
}
