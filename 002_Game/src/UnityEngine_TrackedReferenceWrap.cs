/// <summary>
/// Opens and closes the Lua class for TrackedReference under Object, adding no members.
/// </summary>
public class UnityEngine_TrackedReferenceWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.TrackedReference), typeof(System.Object));
		L.EndClass();
	}
}
