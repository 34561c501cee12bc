/*
 * Login request, method 3 in module 1, whose body is one role id sent as an int and read back as
 * uint; Reset sets it to zero.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 登录请求
	/// </summary>
	public class m_system_login_tos : m_system_tos
	{
		public uint role_id;				// 角色ID

		public m_system_login_tos()
			: base()
		{

		method = 3;

		}

		public override string getName()
		{
			return "m_system_login_tos";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			role_id = (uint)_k_ss.ReadInt();

		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			_k_ss.WriteInt ((int)role_id);

		}

		public override void Reset()
		{
			base.Reset ();
			role_id = 0;

		}

	} // class m_system_login_tos

} // namespace Game
