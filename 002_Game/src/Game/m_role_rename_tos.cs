/*
 * Rename request, method 3 in module 2, whose body is just the new role name as one string; the
 * name defaults and resets to empty, so an unset name goes out as an empty string.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 角色改名
	/// </summary>
	public class m_role_rename_tos : m_role_tos
	{
		public string name;					// 角色名称

		public m_role_rename_tos()
			: base()
		{
			name = string.Empty;

		method = 3;

		}

		public override string getName()
		{
			return "m_role_rename_tos";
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

	} // class m_role_rename_tos

} // namespace Game
