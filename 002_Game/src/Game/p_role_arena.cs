using Engine;

namespace Game
{
	/// <summary>
	/// 竞技场信息
	/// </summary>
	public class p_role_arena : m_base
	{
		public byte arena_lv;			// 段位
		public uint cup;				// 杯数

		public p_role_arena()
		{
		}

		public override string getName()
		{
			return "p_role_arena";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			// Wire order: arena_lv, cup.
			arena_lv = _k_ss.ReadByte();
			cup = (uint)_k_ss.ReadInt();
		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			_k_ss.WriteByte (arena_lv);
			_k_ss.WriteInt ((int)cup);
		}

		public override void Reset()
		{
			base.Reset ();
			arena_lv = 0;
			cup = 0;
		}

	} // class p_role_arena

} // namespace Game
