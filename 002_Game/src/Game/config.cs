/*
 * Defines table-row records, each derived from m_base, that move between objects and an
 * Engine.ByteArray stream. Each record's read pulls the base fields first and then its own fields
 * in a fixed order, and write pushes them in that same order, so bytes produced by write read back
 * field for field. Reset clears every field to zero, false or the empty string after base.Reset,
 * so an instance can be refilled by another read. f_map holds a counted list of f_map_building
 * rows built through an overridable factory, while k_coin and k_errno only declare numeric
 * constants.
 */
namespace Game
{
    /// <summary>
    /// Arena row whose stream order differs from its declaration order: read takes lv before name,
    /// so the field list above is no guide to the byte layout.
    /// </summary>
    public class f_arena : m_base
    {
        public string name = string.Empty;
        public int lv;
        public int uplv_cup;
        public int downlv_cup;
        public bool choose_map;
        public string map_ids = string.Empty;
        public uint skill_point;

        public f_arena()
        {
        }

        /// <summary>
        /// Returns a fixed name string for the row class; every class here returns its own class
        /// name in the same way.
        /// </summary>
        public override string getName()
        {
            return "f_arena";
        }

        /// <summary>
        /// Reads base fields, then lv, name, the two cup values, a one-byte flag, map_ids and
        /// skill_point; moving any step here without the same move in write shifts every later
        /// field onto the wrong bytes.
        /// </summary>
        public override void read(Engine.ByteArray _k_ss)
        {
            base.read(_k_ss);
            lv = _k_ss.ReadInt();
            name = _k_ss.ReadString();
            uplv_cup = _k_ss.ReadInt();
            downlv_cup = _k_ss.ReadInt();
            // Only a byte equal to 1 gives true; 0 and any other value, such as 2, give false.
            choose_map = _k_ss.ReadByte() == (byte)1;
            map_ids = _k_ss.ReadString();
            skill_point = _k_ss.ReadUInt();
        }

        /// <summary>
        /// Mirrors read step for step, so each field goes out with the same type and in the same
        /// place that read expects.
        /// </summary>
        public override void write(Engine.ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteInt(lv);
            _k_ss.WriteString(name);
            _k_ss.WriteInt(uplv_cup);
            _k_ss.WriteInt(downlv_cup);
            // Writes 1 for true and 0 for false, which read turns back into the same bool.
            _k_ss.WriteByte((byte)(choose_map ? 1 : 0));
            _k_ss.WriteString(map_ids);
            _k_ss.WriteUInt(skill_point);
        }

        /// <summary>
        /// Calls base.Reset first and then returns each field to the value a new instance starts
        /// with, so a reused object keeps nothing from its last read.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            lv = 0;
            name = string.Empty;
            uplv_cup = 0;
            downlv_cup = 0;
            choose_map = false;
            map_ids = string.Empty;
            skill_point = 0;
        }
    }

    /// <summary>
    /// Building row that mixes int, uint and float fields; each field's Read and Write call follows
    /// its type, so changing a field's type means changing both calls together.
    /// </summary>
    public class f_building : m_base
    {
        public int type;
        public uint lv;
        public float def;
        public uint soldier;
        public uint uplv_soldier;
        public uint uplv_time;
        public uint prod_soldier;
        public uint att_intvl;

        public f_building()
        {
        }

        public override string getName()
        {
            return "f_building";
        }

        /// <summary>
        /// Order on the stream is type, lv, def, soldier, uplv_soldier, uplv_time, prod_soldier,
        /// att_intvl; only type is signed and only def is a float.
        /// </summary>
        public override void read(Engine.ByteArray _k_ss)
        {
            base.read(_k_ss);
            type = _k_ss.ReadInt();
            lv = _k_ss.ReadUInt();
            def = _k_ss.ReadFloat();
            soldier = _k_ss.ReadUInt();
            uplv_soldier = _k_ss.ReadUInt();
            uplv_time = _k_ss.ReadUInt();
            prod_soldier = _k_ss.ReadUInt();
            att_intvl = _k_ss.ReadUInt();
        }

        /// <summary>
        /// Same eight steps as read, in the same order and with the same types.
        /// </summary>
        public override void write(Engine.ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteInt(type);
            _k_ss.WriteUInt(lv);
            _k_ss.WriteFloat(def);
            _k_ss.WriteUInt(soldier);
            _k_ss.WriteUInt(uplv_soldier);
            _k_ss.WriteUInt(uplv_time);
            _k_ss.WriteUInt(prod_soldier);
            _k_ss.WriteUInt(att_intvl);
        }

        public override void Reset()
        {
            base.Reset();
            type = 0;
            lv = 0;
            def = 0f;
            soldier = 0;
            uplv_soldier = 0;
            uplv_time = 0;
            prod_soldier = 0;
            att_intvl = 0;
        }
    }

    /// <summary>
    /// Coin row of a uint id, a name and a uint capacity, read and written in that order after the
    /// base fields.
    /// </summary>
    public class f_coin : m_base
    {
        public uint id;
        public string name = string.Empty;
        public uint capacity;

        public f_coin()
        {
        }

        public override string getName()
        {
            return "f_coin";
        }

        public override void read(Engine.ByteArray _k_ss)
        {
            base.read(_k_ss);
            id = _k_ss.ReadUInt();
            name = _k_ss.ReadString();
            capacity = _k_ss.ReadUInt();
        }

        public override void write(Engine.ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteUInt(id);
            _k_ss.WriteString(name);
            _k_ss.WriteUInt(capacity);
        }

        public override void Reset()
        {
            base.Reset();
            id = 0;
            name = string.Empty;
            capacity = 0;
        }

    }

    /// <summary>
    /// Error row pairing a signed int id with a description, where most other row ids here are
    /// uint; the id type matches the int constants in k_errno.
    /// </summary>
    public class f_errno : m_base
    {
        public int id;
        public string desc = string.Empty;

        public f_errno()
        {
        }

        public override string getName()
        {
            return "f_errno";
        }

        /// <summary>
        /// Reads the id before the description string; write keeps that order.
        /// </summary>
        public override void read(Engine.ByteArray _k_ss)
        {
            base.read(_k_ss);
            id = _k_ss.ReadInt();
            desc = _k_ss.ReadString();
        }

        public override void write(Engine.ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteInt(id);
            _k_ss.WriteString(desc);
        }

        public override void Reset()
        {
            base.Reset();
            id = 0;
            desc = string.Empty;
        }
    }

    /// <summary>
    /// Key/value row whose two fields are both strings, read key first, so any number kept in value
    /// stays text until a caller converts it.
    /// </summary>
    public class f_etc : m_base
    {
        public string key = string.Empty;
        public string value = string.Empty;

        public f_etc()
        {
        }

        public override string getName()
        {
            return "f_etc";
        }

        public override void read(Engine.ByteArray _k_ss)
        {
            base.read(_k_ss);
            key = _k_ss.ReadString();
            value = _k_ss.ReadString();
        }

        public override void write(Engine.ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteString(key);
            _k_ss.WriteString(value);
        }

        public override void Reset()
        {
            base.Reset();
            key = string.Empty;
            value = string.Empty;
        }

    }

    /// <summary>
    /// Same layout as f_filter_word, a uint id followed by a string, but the two classes stay
    /// separate and getName gives each its own name.
    /// </summary>
    public class f_filter_name : m_base
    {
        public uint id;
        public string name = string.Empty;

        public f_filter_name()
        {
        }

        public override string getName()
        {
            return "f_filter_name";
        }

        /// <summary>
        /// Reads id, then name; write uses the same order.
        /// </summary>
        public override void read(Engine.ByteArray _k_ss)
        {
            base.read(_k_ss);
            id = _k_ss.ReadUInt();
            name = _k_ss.ReadString();
        }

        public override void write(Engine.ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteUInt(id);
            _k_ss.WriteString(name);
        }

        public override void Reset()
        {
            base.Reset();
            id = 0;
            name = string.Empty;
        }

    }

    /// <summary>
    /// Same layout as f_filter_name, a uint id then a string, read and written in that order.
    /// </summary>
    public class f_filter_word : m_base
    {
        public uint id;
        public string name = string.Empty;

        public f_filter_word()
        {
        }

        public override string getName()
        {
            return "f_filter_word";
        }

        public override void read(Engine.ByteArray _k_ss)
        {
            base.read(_k_ss);
            id = _k_ss.ReadUInt();
            name = _k_ss.ReadString();
        }

        public override void write(Engine.ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteUInt(id);
            _k_ss.WriteString(name);
        }

        public override void Reset()
        {
            base.Reset();
            id = 0;
            name = string.Empty;
        }

    }

    /// <summary>
    /// Largest row here, with seven strings, three uint fields (id, next_id, op_type) and two
    /// signed int fields (delay, intro_pos).
    /// </summary>
    public class f_guide : m_base
    {
        public uint id;
        public string start_event = string.Empty;
        public string end_event = string.Empty;
        public uint next_id;
        public int delay;
        public string sound_path = string.Empty;
        public string op_window = string.Empty;
        public string src_pos = string.Empty;
        public string dst_pos = string.Empty;
        public string intro = string.Empty;
        public int intro_pos;
        public uint op_type;

        public f_guide()
        {
        }

        public override string getName()
        {
            return "f_guide";
        }

        /// <summary>
        /// Twelve reads in a fixed order that write repeats; the signed fields delay and intro_pos
        /// sit fifth and eleventh, so a swap with a nearby uint would still read without error but
        /// give wrong values.
        /// </summary>
        public override void read(Engine.ByteArray _k_ss)
        {
            base.read(_k_ss);
            id = _k_ss.ReadUInt();
            start_event = _k_ss.ReadString();
            end_event = _k_ss.ReadString();
            next_id = _k_ss.ReadUInt();
            delay = _k_ss.ReadInt();
            sound_path = _k_ss.ReadString();
            op_window = _k_ss.ReadString();
            src_pos = _k_ss.ReadString();
            dst_pos = _k_ss.ReadString();
            intro = _k_ss.ReadString();
            intro_pos = _k_ss.ReadInt();
            op_type = _k_ss.ReadUInt();
        }

        public override void write(Engine.ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteUInt(id);
            _k_ss.WriteString(start_event);
            _k_ss.WriteString(end_event);
            _k_ss.WriteUInt(next_id);
            _k_ss.WriteInt(delay);
            _k_ss.WriteString(sound_path);
            _k_ss.WriteString(op_window);
            _k_ss.WriteString(src_pos);
            _k_ss.WriteString(dst_pos);
            _k_ss.WriteString(intro);
            _k_ss.WriteInt(intro_pos);
            _k_ss.WriteUInt(op_type);
        }

        /// <summary>
        /// Clears all twelve fields after base.Reset, leaving the strings empty instead of null.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            id = 0;
            start_event = string.Empty;
            end_event = string.Empty;
            next_id = 0;
            delay = 0;
            sound_path = string.Empty;
            op_window = string.Empty;
            src_pos = string.Empty;
            dst_pos = string.Empty;
            intro = string.Empty;
            intro_pos = 0;
            op_type = 0;
        }

    }

    /// <summary>
    /// Has the same five int fields in the same order as f_map_building, so both write identical
    /// bytes for equal values, yet they are separate classes with different getName results.
    /// </summary>
    public class f_init_building : m_base
    {
        public int id;
        public int camp;
        public int type;
        public int lv;
        public int soldier;

        public f_init_building()
        {
        }

        public override string getName()
        {
            return "f_init_building";
        }

        /// <summary>
        /// Reads id, camp, type, lv and soldier, each as a signed int.
        /// </summary>
        public override void read(Engine.ByteArray _k_ss)
        {
            base.read(_k_ss);
            id = _k_ss.ReadInt();
            camp = _k_ss.ReadInt();
            type = _k_ss.ReadInt();
            lv = _k_ss.ReadInt();
            soldier = _k_ss.ReadInt();
        }

        public override void write(Engine.ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteInt(id);
            _k_ss.WriteInt(camp);
            _k_ss.WriteInt(type);
            _k_ss.WriteInt(lv);
            _k_ss.WriteInt(soldier);
        }

        public override void Reset()
        {
            base.Reset();
            id = 0;
            camp = 0;
            type = 0;
            lv = 0;
            soldier = 0;
        }
    }

    /// <summary>
    /// Two signed ints, lv then exp, in both read and write.
    /// </summary>
    public class f_lv : m_base
    {
        public int lv;
        public int exp;

        public f_lv()
        {
        }

        public override string getName()
        {
            return "f_lv";
        }

        public override void read(Engine.ByteArray _k_ss)
        {
            base.read(_k_ss);
            lv = _k_ss.ReadInt();
            exp = _k_ss.ReadInt();
        }

        public override void write(Engine.ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteInt(lv);
            _k_ss.WriteInt(exp);
        }

        public override void Reset()
        {
            base.Reset();
            lv = 0;
            exp = 0;
        }
    }

    /// <summary>
    /// Map row that carries its own list of f_map_building rows after its plain fields.
    /// </summary>
    public class f_map : m_base
    {
        public uint id;
        public string name = string.Empty;
        public string resId = string.Empty;
        public int role_cnt;
        public int time_out;
        /// <summary>
        /// Filled by read and emptied by Reset; read appends without clearing, so an instance must
        /// be Reset before reuse or the new rows join the old ones.
        /// </summary>
        public System.Collections.Generic.List<f_map_building> building = new System.Collections.Generic.List<f_map_building>();

        public f_map()
        {
        }

        public override string getName()
        {
            return "f_map";
        }

        /// <summary>
        /// Reads the five plain fields first, then a row count and that many nested rows, which is
        /// the same order write produces.
        /// </summary>
        public override void read(Engine.ByteArray _k_ss)
        {
            base.read(_k_ss);
            id = _k_ss.ReadUInt();
            name = _k_ss.ReadString();
            resId = _k_ss.ReadString();
            role_cnt = _k_ss.ReadInt();
            time_out = _k_ss.ReadInt();
            // The row count arrives as a short and is widened to int; a count of 0 skips the loop
            // and adds nothing.
            int n2_ = (int)_k_ss.ReadShort();
            for (int i = 0; i < n2_; i++)
            {
                // Each row comes from create_f_map_building, so a subclass that overrides it gets
                // its own row type filled by this same loop.
                f_map_building obj = create_f_map_building();
                // Each nested row reads its own base fields and five ints from the shared stream,
                // moving the position on for the next row.
                obj.read(_k_ss);
                building.Add(obj);
            }
        }

        public override void write(Engine.ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteUInt(id);
            _k_ss.WriteString(name);
            _k_ss.WriteString(resId);
            _k_ss.WriteInt(role_cnt);
            _k_ss.WriteInt(time_out);
            // The list size goes out as a short ahead of the rows because read needs that count
            // first to know how many rows to take.
            _k_ss.WriteShort(building.Count);
            for (int i = 0; i < building.Count; i++)
            {
                f_map_building obj = building[i];
                obj.write(_k_ss);
            }
        }

        public override void Reset()
        {
            base.Reset();
            id = 0;
            name = string.Empty;
            resId = string.Empty;
            role_cnt = 0;
            time_out = 0;
            // Clears the list in place rather than replacing it, so any other holder of this list
            // reference also sees it empty.
            building.Clear();
        }

        /// <summary>
        /// Factory used by read for each nested row; the base version returns a plain
        /// f_map_building.
        /// </summary>
        public virtual f_map_building create_f_map_building()
        {
            return new f_map_building();
        }

    }

    /// <summary>
    /// Nested row of f_map, read and written inside the parent's counted loop; its read still
    /// begins with base.read, so every nested row also carries the m_base fields.
    /// </summary>
    public class f_map_building : m_base
    {
        public int id;
        public int camp;
        public int type;
        public int lv;
        public int soldier;

        public f_map_building()
        {
        }

        public override string getName()
        {
            return "f_map_building";
        }

        /// <summary>
        /// Reads id, camp, type, lv and soldier as signed ints, in the same order as
        /// f_init_building.
        /// </summary>
        public override void read(Engine.ByteArray _k_ss)
        {
            base.read(_k_ss);
            id = _k_ss.ReadInt();
            camp = _k_ss.ReadInt();
            type = _k_ss.ReadInt();
            lv = _k_ss.ReadInt();
            soldier = _k_ss.ReadInt();
        }

        public override void write(Engine.ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteInt(id);
            _k_ss.WriteInt(camp);
            _k_ss.WriteInt(type);
            _k_ss.WriteInt(lv);
            _k_ss.WriteInt(soldier);
        }

        public override void Reset()
        {
            base.Reset();
            id = 0;
            camp = 0;
            type = 0;
            lv = 0;
            soldier = 0;
        }
    }

    /// <summary>
    /// Row of a uint id and a name, read and written in that order.
    /// </summary>
    public class f_opsrc : m_base
    {
        public uint id;
        public string name = string.Empty;

        public f_opsrc()
        {
        }

        public override string getName()
        {
            return "f_opsrc";
        }

        public override void read(Engine.ByteArray _k_ss)
        {
            base.read(_k_ss);
            id = _k_ss.ReadUInt();
            name = _k_ss.ReadString();
        }

        public override void write(Engine.ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteUInt(id);
            _k_ss.WriteString(name);
        }

        public override void Reset()
        {
            base.Reset();
            id = 0;
            name = string.Empty;
        }

    }

    /// <summary>
    /// Row with a uint id and two strings; family_name comes before name on the stream.
    /// </summary>
    public class f_role_name : m_base
    {
        public uint id;
        public string family_name = string.Empty;
        public string name = string.Empty;

        public f_role_name()
        {
        }

        public override string getName()
        {
            return "f_role_name";
        }

        /// <summary>
        /// Order is id, family_name, name; swapping the two string reads would not fail but would
        /// exchange their values.
        /// </summary>
        public override void read(Engine.ByteArray _k_ss)
        {
            base.read(_k_ss);
            id = _k_ss.ReadUInt();
            family_name = _k_ss.ReadString();
            name = _k_ss.ReadString();
        }

        public override void write(Engine.ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteUInt(id);
            _k_ss.WriteString(family_name);
            _k_ss.WriteString(name);
        }

        public override void Reset()
        {
            base.Reset();
            id = 0;
            family_name = string.Empty;
            name = string.Empty;
        }

    }

    /// <summary>
    /// Skill row with a one-byte flag in the middle of its stream, between name and point.
    /// </summary>
    public class f_skill : m_base
    {
        public uint id;
        public uint lv;
        public string name = string.Empty;
        public bool active;
        public uint point;
        public uint mp;
        public string effect = string.Empty;

        public f_skill()
        {
        }

        public override string getName()
        {
            return "f_skill";
        }

        /// <summary>
        /// Reads id and lv as uints, then name, the active flag, point, mp and effect.
        /// </summary>
        public override void read(Engine.ByteArray _k_ss)
        {
            base.read(_k_ss);
            id = _k_ss.ReadUInt();
            lv = _k_ss.ReadUInt();
            name = _k_ss.ReadString();
            // Only a byte equal to 1 sets active; any other byte leaves it false.
            active = _k_ss.ReadByte() == (byte)1;
            point = _k_ss.ReadUInt();
            mp = _k_ss.ReadUInt();
            effect = _k_ss.ReadString();
        }

        public override void write(Engine.ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteUInt(id);
            _k_ss.WriteUInt(lv);
            _k_ss.WriteString(name);
            // Writes 1 or 0, the values read maps back to true and false.
            _k_ss.WriteByte((byte)(active ? 1 : 0));
            _k_ss.WriteUInt(point);
            _k_ss.WriteUInt(mp);
            _k_ss.WriteString(effect);
        }

        public override void Reset()
        {
            base.Reset();
            id = 0;
            lv = 0;
            name = string.Empty;
            active = false;
            point = 0;
            mp = 0;
            effect = string.Empty;
        }
    }

    /// <summary>
    /// Soldier row of a uint lv followed by two floats, att then speed.
    /// </summary>
    public class f_soldier : m_base
    {
        public uint lv;
        public float att;
        public float speed;

        public f_soldier()
        {
        }

        public override string getName()
        {
            return "f_soldier";
        }

        /// <summary>
        /// Reads lv, then att, then speed; write keeps the same order.
        /// </summary>
        public override void read(Engine.ByteArray _k_ss)
        {
            base.read(_k_ss);
            lv = _k_ss.ReadUInt();
            att = _k_ss.ReadFloat();
            speed = _k_ss.ReadFloat();
        }

        public override void write(Engine.ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteUInt(lv);
            _k_ss.WriteFloat(att);
            _k_ss.WriteFloat(speed);
        }

        public override void Reset()
        {
            base.Reset();
            lv = 0;
            att = 0f;
            speed = 0f;
        }

    }

    /// <summary>
    /// Sound row keyed by a string id rather than a number, followed by a path and a one-byte loop
    /// flag.
    /// </summary>
    public class f_sound : m_base
    {
        public string id = string.Empty;
        public string path = string.Empty;
        public bool loop;

        public f_sound()
        {
        }

        public override string getName()
        {
            return "f_sound";
        }

        public override void read(Engine.ByteArray _k_ss)
        {
            base.read(_k_ss);
            id = _k_ss.ReadString();
            path = _k_ss.ReadString();
            // Only a byte equal to 1 gives true.
            loop = _k_ss.ReadByte() == (byte)1;
        }

        public override void write(Engine.ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteString(id);
            _k_ss.WriteString(path);
            _k_ss.WriteByte((byte)(loop ? 1 : 0));
        }

        public override void Reset()
        {
            base.Reset();
            id = string.Empty;
            path = string.Empty;
            loop = false;
        }

    }


    /// <summary>
    /// Sound-effect row keyed by a string id; unlike f_sound, its loop setting is a full uint
    /// rather than a one-byte flag.
    /// </summary>
    public class f_sound_eff : m_base
    {
        public string id = string.Empty;

        public uint is_loop;
        public uint music_or_eff;
        public uint priority;
        public uint force_int;
        public uint force_no_int;
        public uint re_enter_type;
        public uint min_time;
        public uint vol;
        
        public f_sound_eff()
        {
        }

        public override string getName()
        {
            return "f_sound_eff";
        }

        /// <summary>
        /// Reads the string id, then eight uints in the order they are declared; write matches this
        /// order.
        /// </summary>
        public override void read(Engine.ByteArray _k_ss)
        {
            base.read(_k_ss);
            id = _k_ss.ReadString();
            is_loop = _k_ss.ReadUInt();
            music_or_eff = _k_ss.ReadUInt();
            priority = _k_ss.ReadUInt();
            force_int = _k_ss.ReadUInt();
            force_no_int = _k_ss.ReadUInt();
            re_enter_type = _k_ss.ReadUInt();
            min_time = _k_ss.ReadUInt();
            vol = _k_ss.ReadUInt();
        }

        public override void write(Engine.ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteString(id);
            _k_ss.WriteUInt(is_loop);
            _k_ss.WriteUInt(music_or_eff);
            _k_ss.WriteUInt(priority);
            _k_ss.WriteUInt(force_int);
            _k_ss.WriteUInt(force_no_int);
            _k_ss.WriteUInt(re_enter_type);
            _k_ss.WriteUInt(min_time);
            _k_ss.WriteUInt(vol);
        }

        public override void Reset()
        {
            base.Reset();
            id = string.Empty;
            is_loop = 0;
            music_or_eff = 0;
            priority = 0;
            force_int = 0;
            force_no_int = 0;
            re_enter_type = 0;
            min_time = 0;
            vol = 0;
        }

    }

    /// <summary>
    /// Row of a uint count followed by a float def.
    /// </summary>
    public class f_weapon_extdef : m_base
    {
        public uint cnt;
        public float def;

        public f_weapon_extdef()
        {
        }

        public override string getName()
        {
            return "f_weapon_extdef";
        }

        /// <summary>
        /// Reads cnt, then def, the same order write uses.
        /// </summary>
        public override void read(Engine.ByteArray _k_ss)
        {
            base.read(_k_ss);
            cnt = _k_ss.ReadUInt();
            def = _k_ss.ReadFloat();
        }

        public override void write(Engine.ByteArray _k_ss)
        {
            base.write(_k_ss);
            _k_ss.WriteUInt(cnt);
            _k_ss.WriteFloat(def);
        }

        public override void Reset()
        {
            base.Reset();
            cnt = 0;
            def = 0f;
        }

    }

    /// <summary>
    /// Coin kind codes; the values jump from 2 to 10, so they do not form a dense range starting at
    /// zero.
    /// </summary>
    public class k_coin
    {
        public const uint KCOIN_GOLD = 1;
        public const uint KCOIN_COPPER = 2;
        public const uint KCOIN_LV = 10;
        public const uint KCOIN_EXP = 11;
        public const uint KCOIN_ARENA_CUP = 12;
        public const uint KCOIN_ARENA_LV = 13;
    }

    /// <summary>
    /// Error codes grouped by range: system 0 to 36, strings 51 to 54, roles 100 to 103, coins 151
    /// to 153, matching 301 to 304, fighting 401 to 413 and skills 501 to 504.
    /// </summary>
    public class k_errno
    {
        /// <summary>
        /// Zero is the only success value; every other code here is positive.
        /// </summary>
        public const int KERRNO_OK = 0;
        public const int KERRNO_SYSTEM = 1;
        public const int KERRNO_SYSTEM_BUSY = 2;
        public const int KERRNO_SYSTEM_AUTH = 30;
        public const int KERRNO_SYSTEM_CREATE_ACCOUNT = 31;
        public const int KERRNO_SYSTEM_LOGIN = 32;
        public const int KERRNO_SYSTEM_CREATE_ROLE = 33;
        public const int KERRNO_SYSTEM_LOGIN_OTHER_PLACE = 34;
        public const int KERRNO_SYSTEM_CLOSE_SERVER = 35;
        public const int KERRNO_SYSTEM_BAN = 36;
        public const int KERRNO_STRING_FILTER = 51;
        public const int KERRNO_STRING_EMPTY = 52;
        public const int KERRNO_STRING_LONG = 53;
        public const int KERRNO_GM_ERROR4DEBUG = 54;
        public const int KERRNO_ROLE_NAME_EXIST = 100;
        public const int KERRNO_ROLE_SEX_NOCONFIG = 101;
        public const int KERRNO_ROLE_CAREER_NOCONFIG = 102;
        public const int KERRNO_ROLE_NO_EXISTS = 103;
        public const int KERRNO_COIN_UNDEFINED = 151;
        public const int KERRNO_COIN_FULL = 152;
        public const int KERRNO_COIN_LACK = 153;
        public const int KERRNO_MATCH_CANNOT_MAP4ARENALV = 301;
        public const int KERRNO_MATCH_ILLEGAL_MAPID = 302;
        public const int KERRNO_MATCH_FIGHTING = 303;
        public const int KERRNO_MATCH_ING = 304;
        public const int KERRNO_FIGHT_END = 401;
        public const int KERRNO_FIGHT_BUILDING_NO_EXITS = 402;
        public const int KERRNO_FIGHT_NO_BUILDING_CONFIG = 403;
        public const int KERRNO_FIGHT_NO_SOLDIER_CONFIG = 404;
        public const int KERRNO_FIGHT_NO_WEAPONEXTDEF_CONFIG = 405;
        public const int KERRNO_FIGHT_NO_MAP_CONFIG = 406;
        public const int KERRNO_FIGHT_NO_YOUR_BUILDING = 407;
        public const int KERRNO_FIGHT_MOVE_TOO_MUCH_SOLDIER = 408;
        public const int KERRNO_FIGHT_OPING = 409;
        public const int KERRNO_FIGHT_SOLDIER_NO_ENOUGH4UPLV = 410;
        public const int KERRNO_FIGHT_CONVERT_SAME_TYPE = 411;
        public const int KERRNO_FIGHT_SOLDIER_NO_ENOUGH4CONVERT = 412;
        public const int KERRNO_FIGHT_CANNOT_AGENT = 413;
        public const int KERRNO_SKILL_NO_CONFIG = 501;
        public const int KERRNO_SKILL_NO_ROLESKILL = 502;
        public const int KERRNO_SKILL_NO_LEARN_PRELV = 503;
        public const int KERRNO_SKILL_POINT_NO_ENOUGHT = 504;
    }
}
