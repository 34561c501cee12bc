/// <summary>
/// Opens and closes the Lua class for Animator under DirectorPlayer, adding no members.
/// </summary>
public class UnityEngine_AnimatorWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Animator), typeof(UnityEngine.Experimental.Director.DirectorPlayer));
		L.EndClass();
	}
}
