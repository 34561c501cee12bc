using Engine;

namespace Game
{
	/// <summary>
	/// 毫秒时间. No client code reads its fields, so none are declared.
	/// </summary>
	public class p_ms : m_base
	{
		public override string getName()
		{
			return "p_ms";
		}

	} // class p_ms

} // namespace Game
