/*
 * Reply with method number 14 that adds no fields of its own; reading, writing and resetting pass
 * straight through to m_fight_toc, so its payload is exactly what that class handles.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 退出对战回复
	/// </summary>
	public class m_fight_quit_toc : m_fight_toc
	{

		public m_fight_quit_toc()
			: base()
		{

		method = 14;

		}

		public override string getName()
		{
			return "m_fight_quit_toc";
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

	} // class m_fight_quit_toc

} // namespace Game
