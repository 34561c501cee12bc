/// <summary>
/// Registers FNSdkCallbackUnity for Lua, based on MonoBehaviour, with no members.
/// </summary>
public class FNSdkCallbackUnityWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(FNSdkCallbackUnity), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
