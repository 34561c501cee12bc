/// <summary>
/// Opens and closes the Lua class for Input with a null base, adding no members.
/// </summary>
public class UnityEngine_InputWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Input), null);
		L.EndClass();
	}
}
