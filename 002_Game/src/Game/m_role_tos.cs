/*
 * Base of the module-2 requests; it only sets module to 2 and adds no body, so subclass fields
 * follow the header directly.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 角色请求协议
	/// </summary>
	public class m_role_tos : m_hdr_tos
	{
		public m_role_tos()
			: base()
		{
		module = 2;

		}

		public override string getName()
		{
			return "m_role_tos";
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

	} // class m_role_tos

} // namespace Game
