/// <summary>
/// Registers ChatCallBack with the Lua state, with MonoBehaviour as its base and no members added.
/// </summary>
public class ChatCallBackWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ChatCallBack), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
