/// <summary>
/// Registers GameStarter for Lua beneath SingletonMonoBehaviour&lt;GameStarter&gt;, adding no
/// members.
/// </summary>
public class GameStarterWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(GameStarter), typeof(SingletonMonoBehaviour<GameStarter>));
		L.EndClass();
	}
}
