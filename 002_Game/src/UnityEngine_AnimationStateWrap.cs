/// <summary>
/// Opens and closes the Lua class for AnimationState under TrackedReference, adding no members.
/// </summary>
public class UnityEngine_AnimationStateWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.AnimationState), typeof(UnityEngine.TrackedReference));
		L.EndClass();
	}
}
