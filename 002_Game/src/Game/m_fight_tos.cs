/*
 * Base for the fight module's _tos messages: it only sets module to 4, matching k_proto.FIGHT, and
 * adds no bytes to the m_hdr_tos part.
 */
using Engine;
using Engine.Utility;

using Game;

namespace Game{
    public class m_fight_tos : m_hdr_tos
    {

        public m_fight_tos()
        {
            module = 4;
        }

        public override string getName()
        {
            return "m_fight_tos";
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
