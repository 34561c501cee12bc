/// <summary>
/// Registers NGUIText for Lua with no base type and no members.
/// </summary>
public class NGUITextWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(NGUIText), null);
		L.EndClass();
	}
}
