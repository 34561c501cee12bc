/*
 * Base of the module-1 replies: after the header it carries an error number as an int, then a
 * short count and that many strings. Each system reply shown calls this read and write before
 * handling its own fields, so this block sits between the header and every reply body.
 */
using System;
using System.Collections.Generic;
using Engine;

namespace Game
{
	/// <summary>
	/// 系统响应
	/// </summary>
	public class m_system_toc : m_hdr_toc
	{
		public uint errno;					// 错误号
		public List<string> strerrno;		// 错误字符串

		public m_system_toc()
			: base()
		{
			strerrno = new List<string>();

		// Set once the header constructor has run, before a subclass constructor assigns method.
		module = 1;

		}

		public override string getName()
		{
			return "m_system_toc";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			errno = (uint)_k_ss.ReadInt();
			int len;
			// Strings are appended, so a pooled instance must be Reset before reading another
			// message.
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

	} // class m_system_toc

} // namespace Game
