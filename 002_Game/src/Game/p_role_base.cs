using Engine;

namespace Game
{
	public class p_role_base : m_base
	{
	}
}
