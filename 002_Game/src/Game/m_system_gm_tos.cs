/*
 * GM request, method 11 in module 1, whose body is the command text as a single string; the text
 * defaults and resets to empty.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// GM
	/// </summary>
	public class m_system_gm_tos : m_system_tos
	{
		public string gm;					// GM命令

		public m_system_gm_tos()
			: base()
		{
			gm = string.Empty;

		method = 11;

		}

		public override string getName()
		{
			return "m_system_gm_tos";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			gm = _k_ss.ReadString();

		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			_k_ss.WriteString (gm);

		}

		public override void Reset()
		{
			base.Reset ();
			gm = string.Empty;

		}

	} // class m_system_gm_tos

} // namespace Game
