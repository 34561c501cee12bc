/*
 * Match-cancel request, method 3; module 3 comes from m_match_tos, which adds no fields, so this
 * message is the header alone.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 取消比赛
	/// </summary>
	public class m_match_cancel_tos : m_match_tos
	{

		public m_match_cancel_tos()
			: base()
		{

		method = 3;

		}

		public override string getName()
		{
			return "m_match_cancel_tos";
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

	} // class m_match_cancel_tos

} // namespace Game
