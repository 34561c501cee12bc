/*
 * Base for reply messages; it adds nothing to m_hdr, so the bytes of a reply start with the m_hdr
 * header fields.
 */
using Engine;

namespace Game
{
	public class m_hdr_toc : m_hdr
	{
		public m_hdr_toc()
			: base()
		{

		}

		public override string getName()
		{
			return "m_hdr_toc";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read(_k_ss);
			

		}

		public override void write(ByteArray _k_ss)
		{
			base.write(_k_ss);
			

		}

		public override void Reset()
		{
			base.Reset();
			

		}

	} // class m_hdr_toc

} // namespace Game
