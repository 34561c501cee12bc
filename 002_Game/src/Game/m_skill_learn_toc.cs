/*
 * Skill learn reply, method 2 in module 5, carrying one p_skill record after the error fields and
 * then the remaining points as a short.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 技能学习返回
	/// </summary>
	public class m_skill_learn_toc : m_skill_toc
	{
		public p_skill skill;							// 技能信息
		public ushort left_point;						// 剩余点数

		public m_skill_learn_toc()
			: base()
		{
			// skill is created once; read and Reset work on this same object instead of replacing
			// it.
			skill = new p_skill();

		method = 2;

		}

		public override string getName()
		{
			return "m_skill_learn_toc";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			skill.read (_k_ss);
			left_point = (ushort)_k_ss.ReadShort();

		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			skill.write (_k_ss);
			_k_ss.WriteShort (left_point);

		}

		public override void Reset()
		{
			base.Reset ();
			skill.Reset ();
			left_point = 0;

		}

	} // class m_skill_learn_toc

} // namespace Game
