/// <summary>
/// Registers SoundAudio for Lua under MonoBehaviour, adding no members.
/// </summary>
public class SoundAudioWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(SoundAudio), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
