/// <summary>
/// Opens and closes the Lua class for the enum UILabel.Effect, adding no values.
/// </summary>
public class UILabel_EffectWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UILabel.Effect), typeof(System.Enum));
		L.EndClass();
	}
}
