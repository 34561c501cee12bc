/*
 * Method-5 fight message with from and to bytes, a cnt and a client_id, adding six bytes after the
 * m_fight_tos part.
 */
using Engine;
using Engine.Utility;

using Game;

namespace Game{
    public class m_fight_move_tos : m_fight_tos
    {
        public byte from;
        public byte to;
        public ushort cnt;
        public ushort client_id;

        public m_fight_move_tos()
        {
            method = 5;
        }

        public override string getName()
        {
            return "m_fight_move_tos";
        }

        public override void read(ByteArray _k_ss)
        {
            base.read(_k_ss);
            // Field order is from, to, cnt, client_id in both read and write; cnt and client_id
            // are ushorts sent as shorts, so values up to 65535 survive the cast, e.g. 65535
            // travels as -1.
            from = _k_ss.ReadByte();
            to = _k_ss.ReadByte();
            cnt = (ushort)_k_ss.ReadShort();
            client_id = (ushort)_k_ss.ReadShort();
        }

        public override void write(ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteByte(from);
            _k_ss.WriteByte(to);
            _k_ss.WriteShort((short)cnt);
            _k_ss.WriteShort((short)client_id);
        }

        public override void Reset()
        {
            base.Reset();
            from = 0;
            to = 0;
            cnt = 0;
            client_id = 0;
        }
    }
}
