/*
 * Declares the battle module's enums: army colors, building types, building states and AI
 * operation kinds. BUILDING_TYPE values start at 2, not 0.
 */
namespace game.modules.battle
{
    public enum ARMY_COLOR
    {
        GREEN = 0,
        YELLOW = 1,
        RED = 2,
        BLUE = 3,
        WHITE = 4,
    }

    public enum BUILDING_TYPE
    {
        CAMP = 2,
        TOWER = 3,
        WEAPON_HOUSE = 4,
    }

    public enum BUILDING_STATE
    {
        IDLE,
        SWITCHING,
        UPGRADING,
    }

    public enum AI_OP_TYPE
    {
        SEND_ATTK_ARMY,
        SEND_PATROL_ARMY,
        UPGRADE_BUILD,
    }
}
