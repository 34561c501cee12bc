/*
 * Base of the module-3 replies: after the header it carries an error number as an int, then a
 * short count and that many strings. Every match reply shown reads these fields before its own,
 * because each of their read and write methods calls the base first.
 */
using System;
using System.Collections.Generic;
using Engine;

namespace Game
{
	/// <summary>
	/// 比赛服务端回复
	/// </summary>
	public class m_match_toc : m_hdr_toc
	{
		public uint errno;					// 错误号
		public List<string> strerrno;		// 错误字符串

		public m_match_toc()
			: base()
		{
			strerrno = new List<string>();

		// Constructors run base first, so this module number is in place before a subclass
		// constructor sets method.
		module = 3;

		}

		public override string getName()
		{
			return "m_match_toc";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			errno = (uint)_k_ss.ReadInt();
			int len;
			// Strings are appended, so a reused instance needs Reset before read.
			len = _k_ss.ReadShort ();
			for (int i = 0; i < len; i++)
			{
				string strerrnoElement;
				strerrnoElement = _k_ss.ReadString();
				strerrno.Add (strerrnoElement);
			}

		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			_k_ss.WriteInt ((int)errno);
			_k_ss.WriteShort (strerrno.Count);
			for (int i1 = 0; i1 < strerrno.Count; i1++)
			{
				string strerrnoElement;
				strerrnoElement = strerrno[i1];
				_k_ss.WriteString (strerrnoElement);
			}

		}

		public override void Reset()
		{
			base.Reset ();
			errno = 0;
			strerrno.Clear ();

		}

	} // class m_match_toc

} // namespace Game
