using Engine;

namespace Game
{
	public class p_fight_building : m_base
	{
	}
}
