/*
 * Link statistics request, method 5 in module 1, carrying a list of p_link_step records as a short
 * count followed by each record in list order.
 */
using System;
using System.Collections.Generic;
using Engine;

namespace Game
{
	/// <summary>
	/// 链路统计
	/// </summary>
	public class m_system_link_step_tos : m_system_tos
	{
		public List<p_link_step> steps;			// 链路列表

		public m_system_link_step_tos()
			: base()
		{
			steps = new List<p_link_step>();

		method = 5;

		}

		public override string getName()
		{
			return "m_system_link_step_tos";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			int len;
			// read appends, so Reset must clear steps before an instance is read again.
			len = _k_ss.ReadShort ();
			for (int i = 0; i < len; i++)
			{
				p_link_step steps_one = new p_link_step();
				steps_one.read (_k_ss);
				steps.Add (steps_one);
			}

		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			// The count goes first so the reader knows how many records follow.
			_k_ss.WriteShort (steps.Count);
			for (int i1 = 0; i1 < steps.Count; i1++)
			{
				p_link_step steps_one = steps[i1];
				steps_one.write (_k_ss);
			}

		}

		public override void Reset()
		{
			base.Reset ();
			steps.Clear ();

		}

	} // class m_system_link_step_tos

} // namespace Game
