/// <summary>
/// Registers the static Extensions class for Lua without a base type or members.
/// </summary>
public class ExtensionsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Extensions), null);
		L.EndClass();
	}
}
