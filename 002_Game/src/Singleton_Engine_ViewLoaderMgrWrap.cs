/// <summary>
/// Registers Singleton&lt;Engine.ViewLoaderMgr&gt; for Lua under the flat name
/// Singleton_Engine_ViewLoaderMgr, without members.
/// </summary>
public class Singleton_Engine_ViewLoaderMgrWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Singleton<Engine.ViewLoaderMgr>), typeof(System.Object), "Singleton_Engine_ViewLoaderMgr");
		L.EndClass();
	}
}
