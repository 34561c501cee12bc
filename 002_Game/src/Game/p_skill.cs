using Engine;

namespace Game
{
	/// <summary>
	/// 技能信息. No client code reads its fields, so none are declared.
	/// </summary>
	public class p_skill : m_base
	{
		public override string getName()
		{
			return "p_skill";
		}

	} // class p_skill

} // namespace Game
