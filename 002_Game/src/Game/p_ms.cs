using Engine;

namespace Game
{
	public class p_ms : m_base
	{
	}
}
