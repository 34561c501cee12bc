/// <summary>
/// Opens and closes the Lua class for AnimationClip under UnityEngine.Object, adding no members.
/// </summary>
public class UnityEngine_AnimationClipWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.AnimationClip), typeof(UnityEngine.Object));
		L.EndClass();
	}
}
