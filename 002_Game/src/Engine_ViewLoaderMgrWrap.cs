/// <summary>
/// Registers Engine.ViewLoaderMgr for Lua, based on its Singleton base, with no members.
/// </summary>
public class Engine_ViewLoaderMgrWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Engine.ViewLoaderMgr), typeof(Singleton<Engine.ViewLoaderMgr>));
		L.EndClass();
	}
}
