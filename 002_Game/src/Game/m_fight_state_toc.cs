/*
 * Method-1 fight message holding one is_fighting flag after the m_fight_toc part.
 */
using Engine;
using Engine.Utility;

using Game;

namespace Game{
    public class m_fight_state_toc : m_fight_toc
    {
        public bool is_fighting;

        public m_fight_state_toc()
        {
            method = 1;
        }

        public override string getName()
        {
            return "m_fight_state_toc";
        }

        public override void read(ByteArray _k_ss)
        {
            base.read(_k_ss);
            // The flag is true only for a byte of exactly 1; write sends 1 for true and 0 for
            // false.
            is_fighting = (_k_ss.ReadByte() == 1 );
        }

        public override void write(ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteByte((byte)(is_fighting? 1 : 0));
        }

        public override void Reset()
        {
            base.Reset();
            is_fighting = false;
        }
    }
}
