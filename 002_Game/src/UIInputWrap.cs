/// <summary>
/// Opens and closes the Lua class for UIInput under MonoBehaviour, adding no members.
/// </summary>
public class UIInputWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIInput), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
