/// <summary>
/// Opens and closes the Lua class for pathFinding.UnitGOData under Object, adding no members.
/// </summary>
public class game_modules_battle_pathFinding_UnitGODataWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(game.modules.battle.pathFinding.UnitGOData), typeof(System.Object));
		L.EndClass();
	}
}
