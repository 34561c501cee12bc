/// <summary>
/// Opens and closes the Lua class for UICameraAdjustor under MonoBehaviour, adding no members.
/// </summary>
public class UICameraAdjustorWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UICameraAdjustor), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
