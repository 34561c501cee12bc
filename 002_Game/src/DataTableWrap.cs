/// <summary>
/// Registers DataTable with the Lua state, with MonoBehaviour as its base and no members added.
/// </summary>
public class DataTableWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(DataTable), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
