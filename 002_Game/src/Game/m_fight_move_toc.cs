/*
 * Method-5 fight message pairing a client_id with a p_fight_soldier, in that order after the
 * m_fight_toc part; m_fight_move_tos carries a client_id field of the same type.
 */
using Engine;
using Engine.Utility;

using Game;

namespace Game{
    public class m_fight_move_toc : m_fight_toc
    {
        public ushort client_id;
        public p_fight_soldier soldier = new p_fight_soldier();

        public m_fight_move_toc()
        {
            method = 5;
        }

        public override string getName()
        {
            return "m_fight_move_toc";
        }

        public override void read(ByteArray _k_ss)
        {
            base.read(_k_ss);
            // client_id goes through a signed short: 40000 is written as -25536, and the ushort
            // cast turns it back into 40000.
            client_id = (ushort)_k_ss.ReadShort();
            soldier.read(_k_ss);
        }

        public override void write(ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteShort((short)client_id);
            soldier.write(_k_ss);
        }

        public override void Reset()
        {
            base.Reset();
            client_id = 0;
            soldier.Reset();
        }
    }
}
