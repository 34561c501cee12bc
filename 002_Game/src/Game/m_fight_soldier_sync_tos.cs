/*
 * Method-6 fight message with a uint id and a ushort cnt, six bytes after the m_fight_tos part.
 */
using Engine;
using Engine.Utility;

using Game;

namespace Game{
    public class m_fight_soldier_sync_tos : m_fight_tos
    {
        public uint id;
        public ushort cnt;

        public m_fight_soldier_sync_tos()
        {
            method = 6;
        }

        public override string getName()
        {
            return "m_fight_soldier_sync_tos";
        }

        public override void read(ByteArray _k_ss)
        {
            base.read(_k_ss);
            // id is read as a 4-byte int and cnt as a 2-byte short, both cast to unsigned so the
            // bit pattern is kept; write mirrors this order.
            id = (uint)_k_ss.ReadInt();
            cnt = (ushort)_k_ss.ReadShort();
        }

        public override void write(ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteInt((int)id);
            _k_ss.WriteShort((short)cnt);
        }

        public override void Reset()
        {
            base.Reset();
            id = 0;
            cnt = 0;
        }
    }
}
