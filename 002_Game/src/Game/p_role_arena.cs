using Engine;

namespace Game
{
	public class p_role_arena : m_base
	{
	}
}
