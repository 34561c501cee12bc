using Engine;

namespace Game
{
	/// <summary>
	/// 货币信息
	/// </summary>
	public class p_role_coin : m_base
	{
		public uint gold;				// 元宝
		public uint copper;				// 铜钱

		public p_role_coin()
		{
		}

		public override string getName()
		{
			return "p_role_coin";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			// Wire order: gold, copper.
			gold = (uint)_k_ss.ReadInt();
			copper = (uint)_k_ss.ReadInt();
		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			_k_ss.WriteInt ((int)gold);
			_k_ss.WriteInt ((int)copper);
		}

		public override void Reset()
		{
			base.Reset ();
			gold = 0;
			copper = 0;
		}

	} // class p_role_coin

} // namespace Game
