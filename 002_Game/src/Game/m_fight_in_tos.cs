/*
 * Method-3 fight message with an empty body: every override calls m_fight_tos and adds nothing, so
 * sending it carries only what m_fight_tos writes.
 */
using Engine;
using Engine.Utility;

using Game;

namespace Game{
    public class m_fight_in_tos : m_fight_tos
    {

        public m_fight_in_tos()
        {
            method = 3;
        }

        public override string getName()
        {
            return "m_fight_in_tos";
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
