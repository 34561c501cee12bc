/// <summary>
/// Opens and closes the Lua class for TimerHeap with a null base, adding no members.
/// </summary>
public class TimerHeapWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(TimerHeap), null);
		L.EndClass();
	}
}
