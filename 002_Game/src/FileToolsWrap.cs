/// <summary>
/// Registers the static FileTools class for Lua without a base type or members.
/// </summary>
public class FileToolsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(FileTools), null);
		L.EndClass();
	}
}
