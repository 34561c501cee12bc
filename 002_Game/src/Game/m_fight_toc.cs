/*
 * Base for the fight module's _toc messages: it sets module to 4, matching k_proto.FIGHT, and
 * after the m_hdr_toc part it reads and writes an errno and a list of error strings that come
 * before any subclass fields.
 */
using System;
using System.Collections.Generic;
using Engine;
using Engine.Utility;

using Game;

namespace Game{
    public class m_fight_toc : m_hdr_toc
    {
        public uint errno;
        public List<string> strerrno = new List<string>();

        public m_fight_toc()
        {
            module = 4;
        }

        public override string getName()
        {
            return "m_fight_toc";
        }

        public override void read(ByteArray _k_ss)
        {
            base.read(_k_ss);
            errno = (uint)_k_ss.ReadInt();
            // The strings are prefixed by a 16-bit count; read appends to strerrno without
            // clearing it, so a reused instance needs Reset first.
            int _k_strerrno_size = _k_ss.ReadShort();
            for(int _k_i = 0; _k_i < _k_strerrno_size; ++_k_i)
            {
                String _k_v;
                _k_v = _k_ss.ReadString();
                strerrno.Add(_k_v);
            }
        }

        public override void write(ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteInt((int)errno);
            _k_ss.WriteShort((short)strerrno.Count);
            for(int _k_i = 0; _k_i < strerrno.Count; ++_k_i)
            {
                String _k_v = strerrno[_k_i];
                _k_ss.WriteString(_k_v);
            }
        }

        public override void Reset()
        {
            base.Reset();
            errno = 0;
            strerrno.Clear();
        }
    }
}
