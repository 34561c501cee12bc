using Engine;

namespace Game
{
	/// <summary>
	/// 设备信息. No client code reads its fields, so none are declared.
	/// </summary>
	public class p_device_info : m_base
	{
		public override string getName()
		{
			return "p_device_info";
		}

	} // class p_device_info

} // namespace Game
