/*
 * Base of the module-1 requests; it only sets module to 1 and adds no body, so subclass fields
 * follow the header directly.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 系统请求
	/// </summary>
	public class m_system_tos : m_hdr_tos
	{
		public m_system_tos()
			: base()
		{
		module = 1;

		}

		public override string getName()
		{
			return "m_system_tos";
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

	} // class m_system_tos

} // namespace Game
