/*
 * Collects fixed battle tuning numbers in one struct that is used only for its constant and static
 * members: squad head count, army send interval, walk speed, tower scan pacing and bullet speeds.
 */
namespace game.modules.battle
{

    public struct BATTLE_CONST
    {
        public const int HEADCNT_PER_SQUAD = 8;

        public const float SEND_ARMY_INTERVAL = 0.85f;

        public static readonly float WALK_SPEED = 0.55f;

        public static readonly float TOWER_SCAN_INTERVAL = 0.5f;

        public static readonly ushort TOWER_PROCESS_NUM_PER_FRAME = 100;

        public static readonly ushort TOWER_HIGH_PRI_QUEUE_LEN = 20;

        public static readonly float BULLET_FLY_SPEED = 4f;
        
        public static readonly float BULLET_STABLE_SPEED = 2f;
        
        public static readonly float BULLET_FLY_SPEED_DELTA = 4f;
    }
}
