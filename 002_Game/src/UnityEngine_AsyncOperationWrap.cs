/// <summary>
/// Opens and closes the Lua class for AsyncOperation under YieldInstruction, adding no members.
/// </summary>
public class UnityEngine_AsyncOperationWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.AsyncOperation), typeof(UnityEngine.YieldInstruction));
		L.EndClass();
	}
}
