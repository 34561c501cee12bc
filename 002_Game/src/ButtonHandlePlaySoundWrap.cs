/// <summary>
/// Registers ButtonHandlePlaySound with the Lua state, with MonoBehaviour as its base and no
/// members added.
/// </summary>
public class ButtonHandlePlaySoundWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ButtonHandlePlaySound), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
