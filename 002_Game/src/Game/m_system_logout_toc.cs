/*
 * Logout reply, method 4 in module 1; it adds no fields, so only the error number and strings from
 * m_system_toc follow the header.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 退出登录返回
	/// </summary>
	public class m_system_logout_toc : m_system_toc
	{

		public m_system_logout_toc()
			: base()
		{

		method = 4;

		}

		public override string getName()
		{
			return "m_system_logout_toc";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			
			

		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			

		}

		public override void Reset()
		{
			base.Reset ();
			

		}

	} // class m_system_logout_toc

} // namespace Game
