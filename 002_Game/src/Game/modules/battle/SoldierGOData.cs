namespace game.modules.battle
{
    public class SoldierGOData
    {
    }
}
