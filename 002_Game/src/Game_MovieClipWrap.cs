/// <summary>
/// Registers Game.MovieClip for Lua as a memberless System.Object subclass.
/// </summary>
public class Game_MovieClipWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Game.MovieClip), typeof(System.Object));
		L.EndClass();
	}
}
