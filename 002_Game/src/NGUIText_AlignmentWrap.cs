/// <summary>
/// Registers the NGUIText.Alignment enum for Lua, based on System.Enum, without values.
/// </summary>
public class NGUIText_AlignmentWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(NGUIText.Alignment), typeof(System.Enum));
		L.EndClass();
	}
}
