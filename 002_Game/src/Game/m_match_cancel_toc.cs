/*
 * Match-cancel reply, method 3 in module 3 from m_match_toc; it has no fields of its own, so its
 * payload is only the error number and error strings.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 取消比赛响应
	/// </summary>
	public class m_match_cancel_toc : m_match_toc
	{

		public m_match_cancel_toc()
			: base()
		{

		method = 3;

		}

		public override string getName()
		{
			return "m_match_cancel_toc";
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

	} // class m_match_cancel_toc

} // namespace Game
