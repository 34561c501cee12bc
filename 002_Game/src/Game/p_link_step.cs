using Engine;

namespace Game
{
	public class p_link_step : m_base
	{
	}
}
