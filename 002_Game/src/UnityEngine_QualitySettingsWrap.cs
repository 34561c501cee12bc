/// <summary>
/// Opens and closes the Lua class for QualitySettings with a null base, adding no members.
/// </summary>
public class UnityEngine_QualitySettingsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.QualitySettings), null);
		L.EndClass();
	}
}
