/// <summary>
/// Opens and closes the Lua class for the enum AnimationBlendMode, adding no values.
/// </summary>
public class UnityEngine_AnimationBlendModeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.AnimationBlendMode), typeof(System.Enum));
		L.EndClass();
	}
}
