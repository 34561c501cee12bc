using Engine;

namespace Game
{
	/// <summary>
	/// 链路步骤. No client code reads its fields, so none are declared.
	/// </summary>
	public class p_link_step : m_base
	{
		public override string getName()
		{
			return "p_link_step";
		}

	} // class p_link_step

} // namespace Game
