/// <summary>
/// Registers RapidBlurEffect for Lua under MonoBehaviour, with no members of its own.
/// </summary>
public class RapidBlurEffectWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(RapidBlurEffect), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
