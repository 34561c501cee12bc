/*
 * Method-6 fight message whose body is one p_fight_soldier after the m_fight_toc part; Reset
 * clears that soldier object in place instead of replacing it, so code holding the object sees it
 * cleared.
 */
using Engine;
using Engine.Utility;

using Game;

namespace Game{
    public class m_fight_soldier_sync_toc : m_fight_toc
    {
        public p_fight_soldier soldier = new p_fight_soldier();

        public m_fight_soldier_sync_toc()
        {
            method = 6;
        }

        public override string getName()
        {
            return "m_fight_soldier_sync_toc";
        }

        public override void read(ByteArray _k_ss)
        {
            base.read(_k_ss);
            soldier.read(_k_ss);
        }

        public override void write(ByteArray _k_ss)
        {
            base.write(_k_ss);
            soldier.write(_k_ss);
        }

        public override void Reset()
        {
            base.Reset();
            soldier.Reset();
        }
    }
}
