/// <summary>
/// Registers Engine.RenderQueueModifier for Lua, based on MonoBehaviour, with no members.
/// </summary>
public class Engine_RenderQueueModifierWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Engine.RenderQueueModifier), typeof(UnityEngine.MonoBehaviour));
		L.EndClass();
	}
}
