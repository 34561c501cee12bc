/*
 * Reads and writes a role's id, name, level and experience on a ByteArray, after the m_base
 * fields; write keeps read's order because each side consumes the stream in sequence.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 角色基础信息
	/// </summary>
	public class p_role_base : m_base
	{
		public uint id;					// 角色ID
		public string name;				// 角色名称
		public ushort lv;				// 等级
		public uint exp;				// 经验

		public p_role_base()
		{
			// Starts empty rather than null, so a role that was never read still has a string to
			// write.
			name = string.Empty;
		}

		public override string getName()
		{
			return "p_role_base";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			// Wire order: id, name, lv, exp.
			id = (uint)_k_ss.ReadInt();
			name = _k_ss.ReadString();
			lv = (ushort)_k_ss.ReadShort();
			exp = (uint)_k_ss.ReadInt();
		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			_k_ss.WriteInt ((int)id);
			_k_ss.WriteString (name);
			_k_ss.WriteShort (lv);
			_k_ss.WriteInt ((int)exp);
		}

		public override void Reset()
		{
			base.Reset ();
			id = 0;
			name = string.Empty;
			lv = 0;
			exp = 0;
		}

	} // class p_role_base

} // namespace Game
