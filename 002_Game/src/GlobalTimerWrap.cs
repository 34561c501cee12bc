/// <summary>
/// Registers GlobalTimer for Lua beneath SingletonMonoBehaviour&lt;GlobalTimer&gt;, adding no
/// members.
/// </summary>
public class GlobalTimerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(GlobalTimer), typeof(SingletonMonoBehaviour<GlobalTimer>));
		L.EndClass();
	}
}
