using Engine;

namespace Game
{
	public class p_role_coin : m_base
	{
	}
}
