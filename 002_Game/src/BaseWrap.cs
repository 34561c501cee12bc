/// <summary>
/// Registers Base with the Lua state, with MonoBehaviour as its base and no members added.
/// </summary>
public class BaseWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Base), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
