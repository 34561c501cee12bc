/*
 * Role attribute reply, method 1 in module 2, made of three nested records read and written in the
 * order base info, currency, arena, after the error fields.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 角色属性返回
	/// </summary>
	public class m_role_info_toc : m_role_toc
	{
		public p_role_base role;						// 角色基础信息
		public p_role_coin coin;						// 货币信息
		public p_role_arena arena;						// 竞技场信息

		public m_role_info_toc()
			: base()
		{
			// The records are created once; read and Reset call into them rather than replacing
			// them, so they stay the same objects across reuse.
			role = new p_role_base();
			coin = new p_role_coin();
			arena = new p_role_arena();

		method = 1;

		}

		public override string getName()
		{
			return "m_role_info_toc";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			role.read (_k_ss);
			coin.read (_k_ss);
			arena.read (_k_ss);

		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			role.write (_k_ss);
			coin.write (_k_ss);
			arena.write (_k_ss);

		}

		public override void Reset()
		{
			base.Reset ();
			role.Reset ();
			coin.Reset ();
			arena.Reset ();

		}

	} // class m_role_info_toc

} // namespace Game
