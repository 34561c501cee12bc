/// <summary>
/// Registers AppPerMonitoring with the Lua state, with System.Object as its base and no members
/// added.
/// </summary>
public class AppPerMonitoringWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(AppPerMonitoring), typeof(System.Object));
		L.EndClass();
	}
}
