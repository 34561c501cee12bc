using Engine;

namespace Game
{
	/// <summary>
	/// 出兵信息
	/// </summary>
	public class p_fight_soldier : m_base
	{
		public uint id;					// 部队ID
		public byte camp;				// 所属营地
		public byte from;				// 出发建筑
		public byte to;					// 目标建筑
		public ushort cnt;				// 士兵数

		public p_fight_soldier()
		{
		}

		public override string getName()
		{
			return "p_fight_soldier";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			// Wire order: id, camp, from, to, cnt.
			id = (uint)_k_ss.ReadInt();
			camp = _k_ss.ReadByte();
			from = _k_ss.ReadByte();
			to = _k_ss.ReadByte();
			cnt = (ushort)_k_ss.ReadShort();
		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			_k_ss.WriteInt ((int)id);
			_k_ss.WriteByte (camp);
			_k_ss.WriteByte (from);
			_k_ss.WriteByte (to);
			_k_ss.WriteShort (cnt);
		}

		public override void Reset()
		{
			base.Reset ();
			id = 0;
			camp = 0;
			from = 0;
			to = 0;
			cnt = 0;
		}

	} // class p_fight_soldier

} // namespace Game
