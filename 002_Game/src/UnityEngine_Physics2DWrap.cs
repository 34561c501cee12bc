/// <summary>
/// Opens and closes the Lua class for Physics2D with a null base, adding no members.
/// </summary>
public class UnityEngine_Physics2DWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Physics2D), null);
		L.EndClass();
	}
}
