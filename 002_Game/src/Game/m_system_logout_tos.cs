/*
 * Logout request, method 4 in module 1; it has no body, so only the header set up by m_system_tos
 * is read or written.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 退出登录
	/// </summary>
	public class m_system_logout_tos : m_system_tos
	{

		public m_system_logout_tos()
			: base()
		{

		method = 4;

		}

		public override string getName()
		{
			return "m_system_logout_tos";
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

	} // class m_system_logout_tos

} // namespace Game
