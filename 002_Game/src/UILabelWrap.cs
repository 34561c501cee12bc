/// <summary>
/// Opens and closes the Lua class for UILabel under UIWidget, adding no members.
/// </summary>
public class UILabelWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UILabel), typeof(UIWidget));
		L.EndClass();
	}
}
