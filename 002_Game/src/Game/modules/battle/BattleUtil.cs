/*
 * Returns increasing 16-bit ids, starting at 1, from one static counter.
 */
namespace game.modules.battle
{
    class BattleUtil
    {
        private static ushort m_id16 = 0;

        public static ushort getID16()
        {
            m_id16++;
            return m_id16;
        }
    }
}
