/*
 * Role attribute request, method 1 in module 2; it has no body, so write sends only the header set
 * up by m_role_tos.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 角色属性
	/// </summary>
	public class m_role_info_tos : m_role_tos
	{

		public m_role_info_tos()
			: base()
		{

		method = 1;

		}

		public override string getName()
		{
			return "m_role_info_tos";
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

	} // class m_role_info_tos

} // namespace Game
