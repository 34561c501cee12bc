/*
 * Skill info request, method 1 in module 5; it carries no body, so only the header set up by
 * m_skill_tos is written.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 技能信息请求
	/// </summary>
	public class m_skill_info_tos : m_skill_tos
	{

		public m_skill_info_tos()
			: base()
		{

		method = 1;

		}

		public override string getName()
		{
			return "m_skill_info_tos";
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

	} // class m_skill_info_tos

} // namespace Game
