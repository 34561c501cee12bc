/// <summary>
/// Opens and closes the Lua class for UISpriteAnimation under MonoBehaviour, adding no members.
/// </summary>
public class UISpriteAnimationWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UISpriteAnimation), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
