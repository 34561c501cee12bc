/*
 * Common header that every message type here reads before its body and writes ahead of it: length
 * and sequence as shorts, then the module and method bytes, then a short checksum, always in that
 * order.
 */
using Engine;

namespace Game
{
	public class m_hdr : m_base
	{
		public ushort len;
		public ushort seq;
		public byte module;
		public byte method;
		public ushort checksum;

		public m_hdr()
			: base()
		{
			
		}

		public override string getName()
		{
			return "m_hdr";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read(_k_ss);
			len = (ushort)_k_ss.ReadShort();
			seq = (ushort)_k_ss.ReadShort();
			module = _k_ss.ReadByte();
			method = _k_ss.ReadByte();
			checksum = (ushort)_k_ss.ReadShort();

		}

		public override void write(ByteArray _k_ss)
		{
			base.write(_k_ss);
			_k_ss.WriteShort(len);
			_k_ss.WriteShort(seq);
			_k_ss.WriteByte(module);
			_k_ss.WriteByte(method);
			_k_ss.WriteShort(checksum);

		}

		/// <summary>
		/// Reset clears none of the header fields, so the module and method numbers set by subclass
		/// constructors survive reuse of a pooled instance.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			
		}

	} // class m_hdr

} // namespace Game
