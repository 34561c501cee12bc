/*
 * Protocol ids: the first five constants number the modules and the rest number methods within a
 * module, restarting at 1 for each module, so only module and method together tell two messages
 * apart.
 */
namespace Game{
    public class k_proto
    {        
        /// <summary>
        /// FIGHT is 4, the module value that m_fight_toc and m_fight_tos set in their constructors.
        /// </summary>
        public const byte SYSTEM = 1;
        public const byte ROLE = 2;
        public const byte MATCH = 3;
        public const byte FIGHT = 4;
        public const byte SKILL = 5;
        public const byte SYSTEM_AUTH = 1;
        public const byte SYSTEM_REG = 2;
        public const byte SYSTEM_LOGIN = 3;
        public const byte SYSTEM_LOGOUT = 4;
        public const byte SYSTEM_LINK_STEP = 5;
        public const byte SYSTEM_HEARTBEAT = 10;
        public const byte SYSTEM_GM = 11;
        public const byte ROLE_INFO = 1;
        public const byte ROLE_COIN = 2;
        public const byte ROLE_RENAME = 3;
        public const byte MATCH_STATE = 1;
        public const byte MATCH_DO = 2;
        public const byte MATCH_CANCEL = 3;
        /// <summary>
        /// These values match the method each m_fight_* message constructor sets, e.g.
        /// FIGHT_SOLDIER_TO_BUILDING 7 is the stob pair and FIGHT_BUILDING_CONVERT 10 is the
        /// convert pair.
        /// </summary>
        public const byte FIGHT_STATE = 1;
        public const byte FIGHT_INFO = 2;
        public const byte FIGHT_IN = 3;
        public const byte FIGHT_INSTATE = 4;
        public const byte FIGHT_MOVE = 5;
        public const byte FIGHT_SOLDIER_SYNC = 6;
        public const byte FIGHT_SOLDIER_TO_BUILDING = 7;
        public const byte FIGHT_BUILDING_SYNC = 8;
        public const byte FIGHT_BUILDING_LVUP = 9;
        public const byte FIGHT_BUILDING_CONVERT = 10;
        public const byte FIGHT_RSKILL = 11;
        public const byte FIGHT_TSKILL = 12;
        public const byte FIGHT_RESULT = 13;
        public const byte FIGHT_QUIT = 14;
        public const byte SKILL_INFO = 1;
        public const byte SKILL_LEARN = 2;
        public const byte SKILL_POINT = 3;
    }
}
