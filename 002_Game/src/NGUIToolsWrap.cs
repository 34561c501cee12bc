/// <summary>
/// Registers NGUITools for Lua with no base type or members.
/// </summary>
public class NGUIToolsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(NGUITools), null);
		L.EndClass();
	}
}
