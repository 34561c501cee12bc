/// <summary>
/// Registers LuaInterface.Debugger for Lua with no base type and no members.
/// </summary>
public class LuaInterface_DebuggerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaInterface.Debugger), null);
		L.EndClass();
	}
}
