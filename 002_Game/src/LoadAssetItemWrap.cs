/// <summary>
/// Registers LoadAssetItem for Lua, based on System.Object, with no members.
/// </summary>
public class LoadAssetItemWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LoadAssetItem), typeof(System.Object));
		L.EndClass();
	}
}
