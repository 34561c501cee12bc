/// <summary>
/// Opens and closes the Lua class for UnityEngine.Random with a null base, adding no members.
/// </summary>
public class UnityEngine_RandomWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Random), null);
		L.EndClass();
	}
}
