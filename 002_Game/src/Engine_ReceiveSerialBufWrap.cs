/// <summary>
/// Registers Engine.ReceiveSerialBuf for Lua, based on System.Object, with no members.
/// </summary>
public class Engine_ReceiveSerialBufWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Engine.ReceiveSerialBuf), typeof(System.Object));
		L.EndClass();
	}
}
