/*
 * Method-2 fight message holding a whole fight snapshot: map id, fight type, role, building and
 * soldier lists, and start and end times, layered on the m_fight_toc errno part.
 */
using System;
using System.Collections.Generic;
using Engine;
using Engine.Utility;

using Game;

namespace Game{
    public class m_fight_info_toc : m_fight_toc
    {
        public uint map_id;
        public byte fight_type;
        public uint start_time;
        public uint end_time;
        public List<p_fight_role> roles = new List<p_fight_role>();
        public List<p_fight_building> buildings = new List<p_fight_building>();
        public List<p_fight_soldier> soldiers = new List<p_fight_soldier>();

        public m_fight_info_toc()
        {
            method = 2;
        }

        public override string getName()
        {
            return "m_fight_info_toc";
        }

        /// <summary>
        /// read appends to roles, buildings and soldiers without clearing them, so a reused
        /// instance needs Reset first or its old entries stay.
        /// </summary>
        public override void read(ByteArray _k_ss)
        {
            base.read(_k_ss);
            // uint fields travel as 32-bit ints and are cast back, so the bits survive:
            // 4,000,000,000 is written as -294,967,296 and read back as 4,000,000,000.
            map_id = (uint)_k_ss.ReadInt();
            fight_type = _k_ss.ReadByte();
            // Each list is a 16-bit count followed by that many elements, each read into a fresh
            // object; a count of 0 leaves the list untouched.
            int _k_roles_size = _k_ss.ReadShort();
            for(int _k_i = 0; _k_i < _k_roles_size; ++_k_i)
            {
                p_fight_role _k_v = new p_fight_role();
                _k_v.read(_k_ss);
                roles.Add(_k_v);
            }
            int _k_buildings_size = _k_ss.ReadShort();
            for(int _k_i = 0; _k_i < _k_buildings_size; ++_k_i)
            {
                p_fight_building _k_v = new p_fight_building();
                _k_v.read(_k_ss);
                buildings.Add(_k_v);
            }
            int _k_soldiers_size = _k_ss.ReadShort();
            for(int _k_i = 0; _k_i < _k_soldiers_size; ++_k_i)
            {
                p_fight_soldier _k_v = new p_fight_soldier();
                _k_v.read(_k_ss);
                soldiers.Add(_k_v);
            }
            // The times come after the three lists on the wire, although the fields are declared
            // before them; write keeps the same order.
            start_time = (uint)_k_ss.ReadInt();
            end_time = (uint)_k_ss.ReadInt();
        }

        public override void write(ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteInt((int)map_id);
            _k_ss.WriteByte(fight_type);
            _k_ss.WriteShort((short)roles.Count);
            for(int _k_i = 0; _k_i < roles.Count; ++_k_i)
            {
                p_fight_role _k_v = roles[_k_i];
                _k_v.write(_k_ss);
            }
            _k_ss.WriteShort((short)buildings.Count);
            for(int _k_i = 0; _k_i < buildings.Count; ++_k_i)
            {
                p_fight_building _k_v = buildings[_k_i];
                _k_v.write(_k_ss);
            }
            _k_ss.WriteShort((short)soldiers.Count);
            for(int _k_i = 0; _k_i < soldiers.Count; ++_k_i)
            {
                p_fight_soldier _k_v = soldiers[_k_i];
                _k_v.write(_k_ss);
            }
            _k_ss.WriteInt((int)start_time);
            _k_ss.WriteInt((int)end_time);
        }

        /// <summary>
        /// Reset zeroes the scalars and clears the lists, keeping the same list objects.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            map_id = 0;
            fight_type = 0;
            roles.Clear();
            buildings.Clear();
            soldiers.Clear();
            start_time = 0;
            end_time = 0;
        }
    }
}
