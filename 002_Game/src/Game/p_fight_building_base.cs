/*
 * Reads and writes a battle building's fields on a ByteArray, after the fields m_base handles, and
 * Reset zeroes them so an instance can be reused; p_fight_building inherits this layout unchanged.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 建筑基础信息
	/// </summary>
	public class p_fight_building_base : m_base
	{
		public byte id;					// 建筑ID
		public byte type;				// 建筑类型
		public byte camp;				// 所属营地
		public byte lv;					// 等级
		public ushort soldier;			// 士兵数

		public p_fight_building_base()
		{
		}

		public override string getName()
		{
			return "p_fight_building_base";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			// Wire order: id, type, camp, lv, soldier.
			id = _k_ss.ReadByte();
			type = _k_ss.ReadByte();
			camp = _k_ss.ReadByte();
			lv = _k_ss.ReadByte();
			// The 16 bits are taken as unsigned, so a value read as -1 becomes 65535.
			soldier = (ushort)_k_ss.ReadShort();
		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			_k_ss.WriteByte (id);
			_k_ss.WriteByte (type);
			_k_ss.WriteByte (camp);
			_k_ss.WriteByte (lv);
			_k_ss.WriteShort (soldier);
		}

		public override void Reset()
		{
			base.Reset ();
			id = 0;
			type = 0;
			camp = 0;
			lv = 0;
			soldier = 0;
		}

	} // class p_fight_building_base

} // namespace Game
