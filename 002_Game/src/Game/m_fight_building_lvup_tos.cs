/*
 * Method-9 fight message whose only payload is building_id, a single byte, so ids range from 0 to
 * 255; read and write add that byte after the m_fight_tos bytes, and Reset sets it back to 0.
 */
using Engine;
using Engine.Utility;

using Game;

namespace Game{
    public class m_fight_building_lvup_tos : m_fight_tos
    {
        public byte building_id;

        public m_fight_building_lvup_tos()
        {
            method = 9;
        }

        public override string getName()
        {
            return "m_fight_building_lvup_tos";
        }

        public override void read(ByteArray _k_ss)
        {
            base.read(_k_ss);
            building_id = _k_ss.ReadByte();
        }

        public override void write(ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteByte(building_id);
        }

        public override void Reset()
        {
            base.Reset();
            building_id = 0;
        }
    }
}
