/*
 * Skill points reply, method 3 in module 5, whose only field after the error number and strings is
 * the remaining points, a short read back as ushort.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 技能点数
	/// </summary>
	public class m_skill_point_toc : m_skill_toc
	{
		public ushort left_point;						// 剩余点数

		public m_skill_point_toc()
			: base()
		{

		method = 3;

		}

		public override string getName()
		{
			return "m_skill_point_toc";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			left_point = (ushort)_k_ss.ReadShort();

		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			_k_ss.WriteShort (left_point);

		}

		public override void Reset()
		{
			base.Reset ();
			left_point = 0;

		}

	} // class m_skill_point_toc

} // namespace Game
