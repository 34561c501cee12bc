/*
 * Fight result reply, method 13, carrying three role-result lists after m_fight_toc's fields. Each
 * list goes on the wire as a short count followed by that many p_result_role records, in the fixed
 * order win, lose, draw, and read and write must keep that same order.
 */
using System;
using System.Collections.Generic;
using Engine;

namespace Game
{
	/// <summary>
	/// 切磋结束
	/// </summary>
	public class m_fight_result_toc : m_fight_toc
	{
		public List<p_result_role> win_roles;			// 赢方角色结果
		public List<p_result_role> lose_roles;			// 输方角色结果
		public List<p_result_role> draw_roles;			// 平方角色结果

		public m_fight_result_toc()
			: base()
		{
			win_roles = new List<p_result_role>();
			lose_roles = new List<p_result_role>();
			draw_roles = new List<p_result_role>();

		method = 13;

		}

		public override string getName()
		{
			return "m_fight_result_toc";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			int len;
			// read appends to the lists rather than replacing them, so a pooled instance must be
			// Reset before it is read again or entries from the previous message stay.
			len = _k_ss.ReadShort ();
			for (int i = 0; i < len; i++)
			{
				p_result_role roles = new p_result_role();
				roles.read (_k_ss);
				win_roles.Add (roles);
			}
			len = _k_ss.ReadShort ();
			for (int i = 0; i < len; i++)
			{
				p_result_role roles = new p_result_role();
				roles.read (_k_ss);
				lose_roles.Add (roles);
			}
			len = _k_ss.ReadShort ();
			for (int i = 0; i < len; i++)
			{
				p_result_role roles = new p_result_role();
				roles.read (_k_ss);
				draw_roles.Add (roles);
			}

			

		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			// Example: two winners, no losers and one draw write count 2 and two records, then
			// count 0, then count 1 and one record.
			_k_ss.WriteShort (win_roles.Count);
			for (int i1 = 0; i1 < win_roles.Count; i1++)
			{
				p_result_role roles = win_roles[i1];
				roles.write (_k_ss);
			}
			_k_ss.WriteShort (lose_roles.Count);
			for (int j1 = 0; j1 < lose_roles.Count; j1++)
			{
				p_result_role roles = lose_roles[j1];
				roles.write (_k_ss);
			}
			_k_ss.WriteShort (draw_roles.Count);
			for (int k1 = 0; k1 < draw_roles.Count; k1++)
			{
				p_result_role roles = draw_roles[k1];
				roles.write (_k_ss);
			}

		}

		public override void Reset()
		{
			base.Reset ();
			win_roles.Clear ();
			lose_roles.Clear ();
			draw_roles.Clear ();

		}

	} // class m_fight_result_toc

} // namespace Game
