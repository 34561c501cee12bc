/// <summary>
/// Opens and closes the Lua class for the enum UILabel.Crispness, adding no values.
/// </summary>
public class UILabel_CrispnessWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UILabel.Crispness), typeof(System.Enum));
		L.EndClass();
	}
}
