/// <summary>
/// Opens and closes the Lua class for RenderSettings with a null base, adding no members.
/// </summary>
public class UnityEngine_RenderSettingsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.RenderSettings), null);
		L.EndClass();
	}
}
