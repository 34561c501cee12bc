using Engine;

namespace Game
{
	public class p_role_login : m_base
	{
	}
}
