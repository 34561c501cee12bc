/*
 * Role creation reply, method 2 in module 1, carrying the new role id as an int and then the role
 * name as a string, after the error fields; the name starts and resets to empty.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 创建角色返回
	/// </summary>
	public class m_system_reg_toc : m_system_toc
	{
		public uint role_id;				// 角色ID
		public string name;					// 角色名称

		public m_system_reg_toc()
			: base()
		{
			name = string.Empty;

		method = 2;

		}

		public override string getName()
		{
			return "m_system_reg_toc";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			role_id = (uint)_k_ss.ReadInt();
			name = _k_ss.ReadString();

		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			_k_ss.WriteInt ((int)role_id);
			_k_ss.WriteString (name);

		}

		public override void Reset()
		{
			base.Reset ();
			role_id = 0;
			name = string.Empty;

		}

	} // class m_system_reg_toc

} // namespace Game
