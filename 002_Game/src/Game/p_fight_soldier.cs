using Engine;

namespace Game
{
	public class p_fight_soldier : m_base
	{
	}
}
