/*
 * Skill info reply, method 1 in module 5: after m_skill_toc's error fields comes a short count of
 * p_skill records, then the remaining points as a short read back as ushort.
 */
using System;
using System.Collections.Generic;
using Engine;

namespace Game
{
	/// <summary>
	/// 技能信息返回
	/// </summary>
	public class m_skill_info_toc : m_skill_toc
	{
		public List<p_skill> skill_list;				// 技能列表
		public ushort left_point;						// 剩余点数

		public m_skill_info_toc()
			: base()
		{
			skill_list = new List<p_skill>();

		method = 1;

		}

		public override string getName()
		{
			return "m_skill_info_toc";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			int len;
			// Records are appended, so Reset must clear skill_list before the instance is reused.
			len = _k_ss.ReadShort ();
			for (int i = 0; i < len; i++)
			{
				p_skill skill_list_one = new p_skill();
				skill_list_one.read (_k_ss);
				skill_list.Add (skill_list_one);
			}
			// left_point comes after the list on the wire, so the whole list has to be read first.
			left_point = (ushort)_k_ss.ReadShort();

		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			_k_ss.WriteShort (skill_list.Count);
			for (int i1 = 0; i1 < skill_list.Count; i1++)
			{
				p_skill skill_list_one = skill_list[i1];
				skill_list_one.write (_k_ss);
			}
			_k_ss.WriteShort (left_point);

		}

		public override void Reset()
		{
			base.Reset ();
			skill_list.Clear ();
			left_point = 0;

		}

	} // class m_skill_info_toc

} // namespace Game
