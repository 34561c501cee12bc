using Engine;

namespace Game
{
	public class p_device_info : m_base
	{
	}
}
