/*
 * Byte constants for fights: camp colours, building kinds, building op sources, the 1v1 fight type
 * and result codes.
 */
namespace Game{
    public class k_fight
    {        
        /// <summary>
        /// KCAMP_NONE is 4, not 0, so a camp byte left at its default of 0 reads as KCAMP_GREEN.
        /// </summary>
        public const byte KCAMP_NONE = 4;
        public const byte KCAMP_RED = 2;
        public const byte KCAMP_BLUE = 3;
        public const byte KCAMP_YELLOW = 1;
        public const byte KCAMP_GREEN = 0;
        public const byte KBUILDING_BARRACK = 2;
        public const byte KBUILDING_TOWER = 3;
        public const byte KBUILDING_WEAPON = 4;
        public const byte KBUILDING_TRAP = 5;
        /// <summary>
        /// The OPSRC values run from 0 to 8 without gaps, while the building kinds begin at 2.
        /// </summary>
        public const byte KBUILDING_OPSRC_FORCE = 0;
        public const byte KBUILDING_OPSRC_ATT = 1;
        public const byte KBUILDING_OPSRC_OCC = 2;
        public const byte KBUILDING_OPSRC_SUP = 3;
        public const byte KBUILDING_OPSRC_PROD = 4;
        public const byte KBUILDING_OPSRC_UPLV0 = 5;
        public const byte KBUILDING_OPSRC_UPLV = 6;
        public const byte KBUILDING_OPSRC_CONVERT0 = 7;
        public const byte KBUILDING_OPSRC_CONVERT = 8;
        public const byte KFIGHT_TYPE_1V1 = 1;
        public const byte KFIGHT_RESULT_DRAW = 0;
        public const byte KFIGHT_RESULT_WIN = 1;
        public const byte KFIGHT_RESULT_LOSE = 2;
    }
}
