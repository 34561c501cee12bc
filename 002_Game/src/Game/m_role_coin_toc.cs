/*
 * Currency refresh reply, method 2 in module 2, sent after m_role_toc's error fields as a type
 * byte followed by three ints read back as uints: remaining count, refreshed count and operation
 * source.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 货币数量刷新
	/// </summary>
	public class m_role_coin_toc : m_role_toc
	{
		public byte type;				// 类型
		public uint cnt;				// 剩余数量
		public uint upd_cnt;			// 刷新数量
		public uint opsrc;				// 操作来源

		public m_role_coin_toc()
			: base()
		{

		method = 2;

		}

		public override string getName()
		{
			return "m_role_coin_toc";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			type = _k_ss.ReadByte();
			cnt = (uint)_k_ss.ReadInt();
			upd_cnt = (uint)_k_ss.ReadInt();
			opsrc = (uint)_k_ss.ReadInt();

		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			_k_ss.WriteByte (type);
			_k_ss.WriteInt ((int)cnt);
			_k_ss.WriteInt ((int)upd_cnt);
			_k_ss.WriteInt ((int)opsrc);

		}

		public override void Reset()
		{
			base.Reset ();
			// Reset zeroes all four fields so that a pooled instance carries no stale counts.
			type = 0;
			cnt = 0;
			upd_cnt = 0;
			opsrc = 0;

		}

	} // class m_role_coin_toc

} // namespace Game
