/*
 * Base of the module-5 requests; it only sets module to 5 and adds no body, so subclass fields
 * follow the header directly.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 技能请求
	/// </summary>
	public class m_skill_tos : m_hdr_tos
	{
		public m_skill_tos()
			: base()
		{
		module = 5;

		}

		public override string getName()
		{
			return "m_skill_tos";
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

	} // class m_skill_tos

} // namespace Game
