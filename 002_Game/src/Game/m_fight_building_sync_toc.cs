/*
 * Method-8 fight message carrying a p_fight_building_base and an opsrc byte after the m_fight_toc
 * part.
 */
using Engine;
using Engine.Utility;

using Game;

namespace Game{
    public class m_fight_building_sync_toc : m_fight_toc
    {
        public byte opsrc;
        public p_fight_building_base building = new p_fight_building_base();

        public m_fight_building_sync_toc()
        {
            method = 8;
        }

        public override string getName()
        {
            return "m_fight_building_sync_toc";
        }

        /// <summary>
        /// The building comes first on the wire and opsrc last, the reverse of the field order;
        /// read and write must keep this same order.
        /// </summary>
        public override void read(ByteArray _k_ss)
        {
            base.read(_k_ss);
            building.read(_k_ss);
            opsrc = _k_ss.ReadByte();
        }

        public override void write(ByteArray _k_ss)
        {
            base.write(_k_ss);
            building.write(_k_ss);
            _k_ss.WriteByte(opsrc);
        }

        /// <summary>
        /// Reset clears the existing building object in place rather than replacing it.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            building.Reset();
            opsrc = 0;
        }
    }
}
