/*
 * Method-9 fight message with no fields of its own; every override just calls m_fight_toc, so it
 * carries only the base header, errno and error strings.
 */
using Engine;
using Engine.Utility;

using Game;

namespace Game{
    public class m_fight_building_lvup_toc : m_fight_toc
    {

        public m_fight_building_lvup_toc()
        {
            method = 9;
        }

        public override string getName()
        {
            return "m_fight_building_lvup_toc";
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
