/// <summary>
/// Opens and closes the Lua class for Experimental.Director.DirectorPlayer under Behaviour, adding
/// no members.
/// </summary>
public class UnityEngine_Experimental_Director_DirectorPlayerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Experimental.Director.DirectorPlayer), typeof(UnityEngine.Behaviour));
		L.EndClass();
	}
}
