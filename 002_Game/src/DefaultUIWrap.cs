/// <summary>
/// Registers DefaultUI with the Lua state, with System.Object as its base and no members added.
/// </summary>
public class DefaultUIWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(DefaultUI), typeof(System.Object));
		L.EndClass();
	}
}
