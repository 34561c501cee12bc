/// <summary>
/// Registers Engine.SoundManager for Lua, based on SingletonMonoBehaviour, with no members.
/// </summary>
public class Engine_SoundManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Engine.SoundManager), typeof(SingletonMonoBehaviour<Engine.SoundManager>));
		L.EndClass();
	}
}
