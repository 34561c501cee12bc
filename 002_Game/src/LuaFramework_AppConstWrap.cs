/// <summary>
/// Registers LuaFramework.AppConst for Lua as a memberless System.Object subclass.
/// </summary>
public class LuaFramework_AppConstWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.AppConst), typeof(System.Object));
		L.EndClass();
	}
}
