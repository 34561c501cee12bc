using Engine;

namespace Game
{
	public class p_fight_building_base : m_base
	{
	}
}
