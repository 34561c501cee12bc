/// <summary>
/// Registers Engine.SendSerialBuf for Lua, based on System.Object, with no members.
/// </summary>
public class Engine_SendSerialBufWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Engine.SendSerialBuf), typeof(System.Object));
		L.EndClass();
	}
}
