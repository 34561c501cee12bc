/// <summary>
/// Opens and closes the Lua class for AudioSource under Behaviour, adding no members.
/// </summary>
public class UnityEngine_AudioSourceWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.AudioSource), typeof(UnityEngine.Behaviour));
		L.EndClass();
	}
}
