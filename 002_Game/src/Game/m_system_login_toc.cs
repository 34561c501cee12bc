/*
 * Login reply, method 3 in module 1, with no fields of its own, so only the header and the error
 * number and strings are carried.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 登录返回
	/// </summary>
	public class m_system_login_toc : m_system_toc
	{

		public m_system_login_toc()
			: base()
		{

		method = 3;

		}

		public override string getName()
		{
			return "m_system_login_toc";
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

	} // class m_system_login_toc

} // namespace Game
