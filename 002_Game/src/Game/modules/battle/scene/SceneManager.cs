/*
 * Singleton that keeps a scene id, which starts at 1 and returns to 1 on Reset, and sums per-color
 * figures over Scene.Instance's buildings. Each figure walks getAllBuildings and keeps only the
 * buildings of the given color. All three sums need Scene.Instance and a built building list.
 */
using System;
using Engine;
using Engine.Utility;
using System.Collections.Generic;
using game.modules.battle.battleConfig;
using game.modules.battle.building;

namespace game.modules.battle.scene
{
    public class SceneManager : BaseModelMgr
    {

        /// <summary>
        /// Starts at 1 and returns to 1 on Reset; the property lets callers overwrite it.
        /// </summary>
        private int _currentSceneId;
        private static SceneManager uniqueInstance;

    
        public SceneManager()
        {
            _currentSceneId = 1;
        }
        public static SceneManager Instance
        {
            get
            {
                if (uniqueInstance == null)
                {
                    uniqueInstance = new SceneManager();
                }
                return uniqueInstance;
            }
        }
        public Int32 currentSceneid
        {
            get { return _currentSceneId; }
            set { _currentSceneId = value; }
        }

        /// <summary>
        /// 获取玩家某势力当前拥有的士兵总数
        /// </summary>
        public int getPlayerTotalSoldierNum(ARMY_COLOR color)
        {
            // Needs Scene.Instance with its building list built. For each owned building it adds
            // troops at home and troops sent out by that building, then the orphan-army count for
            // the color once.
            int num = 0;
            List<BaseBuilding> blist= Scene.Instance.getAllBuildings();
            for (int i = 0; i < blist.Count; i++)
            {
                BaseBuilding build = blist[i];
                if (build.m_BaseData.m_color == color)
                {
                    num += (int)build.m_BaseData.m_troops_in_home;    //包括了城内的数量
                    num += build.m_ArmyAdmin.getTotalSoldierNum();    //建筑发出的
                }
            }
            num += OrphanArmyMgr.Instance.GetSoldierNumByColor(color);    //野军的
            return num;
        }

        /// <summary>
        /// 获取玩家某势力当前拥有建筑的最大容纳数
        /// </summary>
        public uint getPlayerMaxSoldierNum(ARMY_COLOR color)
        {
            // Capacity comes from BattleConfig by building type and level, not from current
            // troops: two owned buildings whose config soldier values are 20 and 30 give 50.
            uint num = 0;
            List<BaseBuilding> blist = Scene.Instance.getAllBuildings();
            for (int i = 0; i < blist.Count; i++)
            {
                BaseBuilding build = blist[i];
                if (build.m_BaseData.m_color == color)
                {
                    BuildingData data = BattleConfig.Instance.getBuildData((int)build.m_BaseData.m_type, build.m_BaseData.m_lev);
                    num += data.soldier;
                }
            }
            return num;
        }


        /// <summary>
        /// Counts the buildings of this color whose data reports isCanUpgrade.
        /// </summary>
        public int getPlayerCanUpgBuildingNum(ARMY_COLOR color)
        {
            int num = 0;
            List<BaseBuilding> blist = Scene.Instance.getAllBuildings();
            for (int i = 0; i < blist.Count; i++)
            {
                BaseBuilding build = blist[i];
                if (build.m_BaseData.m_color == color && build.m_BaseData.isCanUpgrade() == true )
                {
                    num++;
                }
            }
            return num;
        }

        public void Reset()
        {
            _currentSceneId = 1;
        }
    }
}
