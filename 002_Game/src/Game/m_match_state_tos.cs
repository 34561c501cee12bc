/*
 * Match state request, method 1 in module 3; it has no body, so only the header, with the module
 * set by m_match_tos, is read or written.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 比赛状态请求
	/// </summary>
	public class m_match_state_tos : m_match_tos
	{

		public m_match_state_tos()
			: base()
		{

		method = 1;

		}

		public override string getName()
		{
			return "m_match_state_tos";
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

	} // class m_match_state_tos

} // namespace Game
