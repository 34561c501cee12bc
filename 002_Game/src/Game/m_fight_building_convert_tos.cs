/*
 * Fight-module message with method 10 that carries a building id and a type, one byte each, after
 * whatever m_fight_tos writes.
 */
using Engine;
using Engine.Utility;

using Game;

namespace Game{
    public class m_fight_building_convert_tos : m_fight_tos
    {
        public byte building_id;
        public byte type;

        public m_fight_building_convert_tos()
        {
            method = 10;
        }

        public override string getName()
        {
            return "m_fight_building_convert_tos";
        }

        /// <summary>
        /// Order on the wire is building_id then type; write uses the same order, and swapping
        /// either side would mix the two values up.
        /// </summary>
        public override void read(ByteArray _k_ss)
        {
            base.read(_k_ss);
            building_id = _k_ss.ReadByte();
            type = _k_ss.ReadByte();
        }

        public override void write(ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteByte(building_id);
            _k_ss.WriteByte(type);
        }

        public override void Reset()
        {
            base.Reset();
            building_id = 0;
            type = 0;
        }
    }
}
