/// <summary>
/// Registers SingletonMonoBehaviour&lt;GameStarter&gt; for Lua as
/// SingletonMonoBehaviour_GameStarter under MonoBehaviour, no members.
/// </summary>
public class SingletonMonoBehaviour_GameStarterWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(SingletonMonoBehaviour<GameStarter>), typeof(UnityEngine.MonoBehaviour), "SingletonMonoBehaviour_GameStarter");
		L.EndClass();
	}
}
