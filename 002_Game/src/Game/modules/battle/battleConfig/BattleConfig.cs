/*
 * Loads three binary config tables lazily on first lookup and serves rows by a uint key that each
 * row type computes through GetKey: building rows by type and level, soldier rows by level, weapon
 * extdef rows by cnt. A missing row comes back as null; the soldier and extdef lookups also log an
 * error.
 */
using System.Collections.Generic;
using game.modules.battle.building;
using Engine;
using Game;

namespace game.modules.battle.battleConfig
{
    public class BuildingData : f_building, IConfig<uint>
    {
        public uint GetKey()
        {
            // Type 3 at level 2 gives key 302; getBuildData uses the same formula, and keys stay
            // distinct while levels are below 100.
            return (uint)(type * 100) + lv;
        }
    }

    public class SoldierData : f_soldier, IConfig<uint>
    {
        public uint GetKey()
        {
            return lv;
        }
    }

    public class ExtDefData : f_weapon_extdef, IConfig<uint>
    {
        public uint GetKey()
        {
            // Keyed by cnt, so the argument to getExtDefData is matched against cnt.
            return cnt;
        }
    }

    public class BattleConfig
    {
        static BattleConfig m_uniqueInstance = null;

        public static BattleConfig Instance
        {
            get
            {
                if (m_uniqueInstance == null)
                {
                    m_uniqueInstance = new BattleConfig();
                }
                return m_uniqueInstance;
            }
        }

        Dictionary<uint, BuildingData> BuildingDataDict;
        Dictionary<uint, SoldierData> SoldierDataDict;
        Dictionary<uint, ExtDefData> ExtDefDataDict; 

        public BuildingData getBuildData(int BType, int BLv)
        {
            uint type = (uint)BType;
            uint lv = (uint)BLv;

            if(BuildingDataDict == null)
            {
                BuildingDataDict = XMLReader.ReadBinaryConfigs<uint, BuildingData>("f_building", "解析f_building配置出错");
            }

            BuildingData tmp;
            // No error is logged for a missing building row, unlike the other lookups; callers get
            // null.
            BuildingDataDict.TryGetValue(type * 100 + lv, out tmp);

            return tmp;
        }

        public SoldierData getSoldierData(uint lv)
        {
            if (SoldierDataDict == null)
            {
                SoldierDataDict = XMLReader.ReadBinaryConfigs<uint, SoldierData>("f_soldier", "解析f_soldier配置出错");
            }

            SoldierData tmp;
            SoldierDataDict.TryGetValue(lv, out tmp);
            if (tmp == null)
            {
                Extensions.LogError("can not find SoldierData" + lv);

            }

            return tmp;
        }

        public ExtDefData getExtDefData(uint lv)
        {
            if (ExtDefDataDict == null)
            {
                ExtDefDataDict = XMLReader.ReadBinaryConfigs<uint, ExtDefData>("f_weapon_extdef", "解析f_weapon_extdef配置出错");
            }

            ExtDefData tmp;
            ExtDefDataDict.TryGetValue(lv, out tmp);
            if (tmp == null)
            {
                Extensions.LogError("can not find ExtDefData key " + lv);
            }

            return tmp;
        }
    }
}
