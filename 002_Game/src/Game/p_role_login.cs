using Engine;

namespace Game
{
	/// <summary>
	/// 登录角色信息. Only role_id is read (the login request sends it back).
	/// </summary>
	public class p_role_login : m_base
	{
		public uint role_id;				// 角色ID

		public override string getName()
		{
			return "p_role_login";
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

	} // class p_role_login

} // namespace Game
