/// <summary>
/// Opens and closes the Lua class for UITweener under MonoBehaviour, adding no members.
/// </summary>
public class UITweenerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UITweener), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
