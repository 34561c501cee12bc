/// <summary>
/// Opens and closes the Lua class for Material under UnityEngine.Object, adding no members.
/// </summary>
public class UnityEngine_MaterialWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Material), typeof(UnityEngine.Object));
		L.EndClass();
	}
}
