/*
 * GM reply, method 11 in module 1, carrying the server's message as one string after the error
 * fields; msg starts and resets to an empty string.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// GM返回
	/// </summary>
	public class m_system_gm_toc : m_system_toc
	{
		public string msg;					// 服务器返回信息

		public m_system_gm_toc()
			: base()
		{
			msg = string.Empty;

		method = 11;

		}

		public override string getName()
		{
			return "m_system_gm_toc";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			msg = _k_ss.ReadString();

		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			_k_ss.WriteString (msg);

		}

		public override void Reset()
		{
			base.Reset ();
			msg = string.Empty;

		}

	} // class m_system_gm_toc

} // namespace Game
