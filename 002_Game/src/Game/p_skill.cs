using Engine;

namespace Game
{
	public class p_skill : m_base
	{
	}
}
