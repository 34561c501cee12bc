/// <summary>
/// Registers Engine.ResourceDownloadTask for Lua, based on System.Object, with no members.
/// </summary>
public class Engine_ResourceDownloadTaskWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Engine.ResourceDownloadTask), typeof(System.Object));
		L.EndClass();
	}
}
