/// <summary>
/// Registers BasePanel with the Lua state, with MonoBehaviour as its base and no members added.
/// </summary>
public class BasePanelWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(BasePanel), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
