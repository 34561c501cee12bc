/*
 * Request with method number 14 and no fields of its own; read, write and Reset only call through
 * to m_fight_tos, so the payload is whatever that class carries.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 退出对战
	/// </summary>
	public class m_fight_quit_tos : m_fight_tos
	{

		public m_fight_quit_tos()
			: base()
		{

		method = 14;

		}

		public override string getName()
		{
			return "m_fight_quit_tos";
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

	} // class m_fight_quit_tos

} // namespace Game
