/// <summary>
/// Registers SingletonMonoBehaviour&lt;Engine.SoundManager&gt; for Lua as
/// SingletonMonoBehaviour_Engine_SoundManager, under MonoBehaviour, without members.
/// </summary>
public class SingletonMonoBehaviour_Engine_SoundManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(SingletonMonoBehaviour<Engine.SoundManager>), typeof(UnityEngine.MonoBehaviour), "SingletonMonoBehaviour_Engine_SoundManager");
		L.EndClass();
	}
}
