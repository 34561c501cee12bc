using Engine;

namespace Game
{
	/// <summary>
	/// 对战建筑信息：与 p_fight_building_base 同样的字段与线序
	/// </summary>
	public class p_fight_building : p_fight_building_base
	{
		public override string getName()
		{
			return "p_fight_building";
		}

	} // class p_fight_building

} // namespace Game
