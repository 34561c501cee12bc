/// <summary>
/// Opens and closes the Lua class for Transform under Component, adding no members.
/// </summary>
public class UnityEngine_TransformWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Transform), typeof(UnityEngine.Component));
		L.EndClass();
	}
}
