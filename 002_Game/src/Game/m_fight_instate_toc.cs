/*
 * Method-4 fight message with a role id and an is_in flag, following the m_fight_toc part.
 */
using Engine;
using Engine.Utility;

using Game;

namespace Game{
    public class m_fight_instate_toc : m_fight_toc
    {
        public uint role_id;
        public bool is_in;

        public m_fight_instate_toc()
        {
            method = 4;
        }

        public override string getName()
        {
            return "m_fight_instate_toc";
        }

        public override void read(ByteArray _k_ss)
        {
            base.read(_k_ss);
            role_id = (uint)_k_ss.ReadInt();
            // Only a byte equal to 1 reads as true; 0, 2 or any other value reads as false, and
            // write emits exactly 1 or 0.
            is_in = (_k_ss.ReadByte() == 1 );
        }

        public override void write(ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteInt((int)role_id);
            _k_ss.WriteByte((byte)(is_in? 1 : 0));
        }

        public override void Reset()
        {
            base.Reset();
            role_id = 0;
            is_in = false;
        }
    }
}
