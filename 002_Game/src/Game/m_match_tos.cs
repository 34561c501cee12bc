/*
 * Base of the module-3 requests; it sets module to 3 and adds no body, so a subclass's fields
 * follow the header directly.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 比赛请求
	/// </summary>
	public class m_match_tos : m_hdr_tos
	{
		public m_match_tos()
			: base()
		{
		module = 3;

		}

		public override string getName()
		{
			return "m_match_tos";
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

	} // class m_match_tos

} // namespace Game
