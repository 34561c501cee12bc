/// <summary>
/// Opens and closes the Lua class for the enum BlendWeights, adding no values.
/// </summary>
public class UnityEngine_BlendWeightsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.BlendWeights), typeof(System.Enum));
		L.EndClass();
	}
}
