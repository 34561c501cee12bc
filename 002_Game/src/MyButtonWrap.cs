/// <summary>
/// Registers MyButton for Lua under MonoBehaviour, with no members of its own.
/// </summary>
public class MyButtonWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(MyButton), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
