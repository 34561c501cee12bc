/// <summary>
/// Registers SingletonMonoBehaviour&lt;GlobalTimer&gt; for Lua as
/// SingletonMonoBehaviour_GlobalTimer under MonoBehaviour, no members.
/// </summary>
public class SingletonMonoBehaviour_GlobalTimerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(SingletonMonoBehaviour<GlobalTimer>), typeof(UnityEngine.MonoBehaviour), "SingletonMonoBehaviour_GlobalTimer");
		L.EndClass();
	}
}
