using Engine;

namespace Game
{
	/// <summary>
	/// 登录角色信息. No client code reads its fields, so none are declared.
	/// </summary>
	public class p_role_login : m_base
	{
		public override string getName()
		{
			return "p_role_login";
		}

	} // class p_role_login

} // namespace Game
