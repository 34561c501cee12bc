/*
 * Rename reply, method 3 in module 2, carrying the role name as one string after m_role_toc's
 * error number and strings; the name starts and resets to an empty string.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 角色改名返回
	/// </summary>
	public class m_role_rename_toc : m_role_toc
	{
		public string name;					// 角色名称

		public m_role_rename_toc()
			: base()
		{
			name = string.Empty;

		method = 3;

		}

		public override string getName()
		{
			return "m_role_rename_toc";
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

	} // class m_role_rename_toc

} // namespace Game
