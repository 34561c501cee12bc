/*
 * Role creation request, method 2 in module 1, whose body is just the chosen role name as one
 * string; the name defaults and resets to an empty string.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 创建角色
	/// </summary>
	public class m_system_reg_tos : m_system_tos
	{
		public string name;					// 角色名称

		public m_system_reg_tos()
			: base()
		{
			name = string.Empty;

		method = 2;

		}

		public override string getName()
		{
			return "m_system_reg_tos";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			name = _k_ss.ReadString();

		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			_k_ss.WriteString (name);

		}

		public override void Reset()
		{
			base.Reset ();
			name = string.Empty;

		}

	} // class m_system_reg_tos

} // namespace Game
