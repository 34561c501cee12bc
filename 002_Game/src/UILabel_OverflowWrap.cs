/// <summary>
/// Opens and closes the Lua class for the enum UILabel.Overflow, adding no values.
/// </summary>
public class UILabel_OverflowWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UILabel.Overflow), typeof(System.Enum));
		L.EndClass();
	}
}
