/*
 * Two records built on m_base rather than on the header classes, so neither writes a header of its
 * own; m_fight_result_toc reads and writes its three result lists as p_result_role records. Each
 * class reads its fields in exactly the order it writes them.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 对战角色信息
	/// </summary>
	public class p_fight_role : m_base
	{
		public uint id;						// 角色ID
		public string role_name;			// 角色名称
		public byte camp;					// 角色营地
		public byte arena_lv;				// 段位
		public uint cup;					// 杯数
		public ushort mp;					// 战力
		public bool is_in;					// 是否能进

		public p_fight_role()
		{
			// role_name starts empty so write has a string to send even before read has run.
			role_name = string.Empty;

		}

		public override string getName()
		{
			return "p_fight_role";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			id = (uint)_k_ss.ReadInt();
			role_name = _k_ss.ReadString();
			camp = _k_ss.ReadByte();
			arena_lv = _k_ss.ReadByte();
			cup = (uint)_k_ss.ReadInt();
			mp = (ushort)_k_ss.ReadShort();
			// Only a byte of exactly 1 reads as true: 0 and 2 both read as false, while write
			// sends 1 or 0.
			is_in = _k_ss.ReadByte() == 1;

		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			_k_ss.WriteInt ((int)id);
			_k_ss.WriteString (role_name);
			_k_ss.WriteByte (camp);
			_k_ss.WriteByte (arena_lv);
			_k_ss.WriteInt ((int)cup);
			_k_ss.WriteShort (mp);
			_k_ss.WriteByte ((byte)(is_in ? 1 : 0));

		}

		public override void Reset()
		{
			base.Reset ();
			id = 0;
			role_name = string.Empty;
			camp = 0;
			arena_lv = 0;
			cup = 0;
			mp = 0;
			is_in = false;

		}

	} // class p_fight_role

	/// <summary>
	/// 切磋结果
	/// </summary>
	public class p_result_role : m_base
	{
		public uint id;					// 角色ID
		public int exp;					// 经验增加
		public int copper;				// 铜钱增加
		public short cup;				// 杯数

		public p_result_role()
		{
		}

		public override string getName()
		{
			return "p_result_role";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			id = (uint)_k_ss.ReadInt();
			exp = _k_ss.ReadInt();
			copper = _k_ss.ReadInt();
			// exp, copper and cup keep their signed types on both sides, so negative amounts
			// round-trip unchanged.
			cup = _k_ss.ReadShort();

		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			_k_ss.WriteInt ((int)id);
			_k_ss.WriteInt (exp);
			_k_ss.WriteInt (copper);
			_k_ss.WriteShort (cup);

		}

		public override void Reset()
		{
			base.Reset ();
			id = 0;
			exp = 0;
			copper = 0;
			cup = 0;

		}

	} // class p_result_role

} // namespace Game
