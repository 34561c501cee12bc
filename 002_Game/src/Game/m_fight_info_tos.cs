/*
 * Method-2 fight message with no body of its own; read, write and Reset only call m_fight_tos, so
 * it sends just the fight-module header.
 */
using Engine;
using Engine.Utility;

using Game;

namespace Game{
    public class m_fight_info_tos : m_fight_tos
    {

        public m_fight_info_tos()
        {
            method = 2;
        }

        public override string getName()
        {
            return "m_fight_info_tos";
        }

        public override void read(ByteArray _k_ss)
        {
            base.read(_k_ss);
        }

        public override void write(ByteArray _k_ss)
        {
            base.write(_k_ss);
        }

        public override void Reset()
        {
            base.Reset();
        }
    }
}
