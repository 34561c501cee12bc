/// <summary>
/// Opens and closes the Lua class for UICamera under MonoBehaviour, adding no members.
/// </summary>
public class UICameraWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UICamera), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
