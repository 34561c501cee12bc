/*
 * Link statistics reply, method 5 in module 1, with no fields of its own, so after the header only
 * the error number and strings travel.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 链路统计返回
	/// </summary>
	public class m_system_link_step_toc : m_system_toc
	{

		public m_system_link_step_toc()
			: base()
		{

		method = 5;

		}

		public override string getName()
		{
			return "m_system_link_step_toc";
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

	} // class m_system_link_step_toc

} // namespace Game
