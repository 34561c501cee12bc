/*
 * Method-7 fight message, the value k_proto.FIGHT_SOLDIER_TO_BUILDING holds, with a soldier id, a
 * count and a building id.
 */
using Engine;
using Engine.Utility;

using Game;

namespace Game{
    public class m_fight_stob_tos : m_fight_tos
    {
        public uint soldier_id;
        public ushort cnt;
        public byte building_id;

        public m_fight_stob_tos()
        {
            method = 7;
        }

        public override string getName()
        {
            return "m_fight_stob_tos";
        }

        public override void read(ByteArray _k_ss)
        {
            base.read(_k_ss);
            // Wire order is a 4-byte soldier_id, a 2-byte cnt and a 1-byte building_id, seven
            // bytes after the m_fight_tos part; write mirrors it.
            soldier_id = (uint)_k_ss.ReadInt();
            cnt = (ushort)_k_ss.ReadShort();
            building_id = _k_ss.ReadByte();
        }

        public override void write(ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteInt((int)soldier_id);
            _k_ss.WriteShort((short)cnt);
            _k_ss.WriteByte(building_id);
        }

        public override void Reset()
        {
            base.Reset();
            soldier_id = 0;
            cnt = 0;
            building_id = 0;
        }
    }
}
