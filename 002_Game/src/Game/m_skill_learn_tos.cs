/*
 * Skill learn request, method 2 in module 5, whose body is a skill id sent as a short and then a
 * level byte, read back in the same order.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 技能学习请求
	/// </summary>
	public class m_skill_learn_tos : m_skill_tos
	{
		public ushort skill_id;				// 技能id
		public byte lv;						// 等级

		public m_skill_learn_tos()
			: base()
		{

		method = 2;

		}

		public override string getName()
		{
			return "m_skill_learn_tos";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			skill_id = (ushort)_k_ss.ReadShort();
			lv = _k_ss.ReadByte();

		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			_k_ss.WriteShort (skill_id);
			_k_ss.WriteByte (lv);

		}

		public override void Reset()
		{
			base.Reset ();
			// Reset zeroes both fields so a pooled request does not resend an old skill and level.
			skill_id = 0;
			lv = 0;

		}

	} // class m_skill_learn_tos

} // namespace Game
