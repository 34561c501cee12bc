/// <summary>
/// Opens and closes the Lua class for AudioClip under UnityEngine.Object, adding no members.
/// </summary>
public class UnityEngine_AudioClipWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.AudioClip), typeof(UnityEngine.Object));
		L.EndClass();
	}
}
