/*
 * Match state reply, method 1 in module 3, carrying after m_match_toc's error fields a match type
 * byte and then a short count of level ids, each written as an int and read back as uint.
 */
using System;
using System.Collections.Generic;
using Engine;

namespace Game
{
	/// <summary>
	/// 比赛状态响应
	/// </summary>
	public class m_match_state_toc : m_match_toc
	{
		public byte match_id;				// 比赛类型
		public List<uint> map_ids;			// 关卡ID列表

		public m_match_state_toc()
			: base()
		{
			map_ids = new List<uint>();

		method = 1;

		}

		public override string getName()
		{
			return "m_match_state_toc";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			match_id = _k_ss.ReadByte();
			int len;
			len = _k_ss.ReadShort ();
			// Entries are appended, so Reset must run first when an instance is reused, or ids
			// from the earlier message remain in map_ids.
			for (int i = 0; i < len; i++)
			{
				uint map_idsElement;
				map_idsElement = (uint)_k_ss.ReadInt();
				map_ids.Add (map_idsElement);
			}

		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			_k_ss.WriteByte (match_id);
			_k_ss.WriteShort (map_ids.Count);
			for (int i1 = 0; i1 < map_ids.Count; i1++)
			{
				uint map_idsElement;
				map_idsElement = map_ids[i1];
				_k_ss.WriteInt ((int)map_idsElement);
			}

		}

		public override void Reset()
		{
			base.Reset ();
			match_id = 0;
			map_ids.Clear ();

		}

	} // class m_match_state_toc

} // namespace Game
