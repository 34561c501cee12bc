/*
 * Holds the state of the current battle in a lazily created singleton: the latest fight info, the
 * local army colour, the share of troops sent per order and a weapon house count per colour.
 * Storing fight info through latestFightInfo adds that fight's weapon houses to the counts, and
 * getSoldierLev turns a count into a soldier level. Reset runs on construction and between
 * battles; it sets green, no fight info, full send rate and zero counts for colours 0 to 4.
 */
using game.modules.battle.battleutil;
using System.Collections.Generic;
using Engine;
using Game;

namespace game.modules.battle
{
    public struct BUILDING_TYPE_INT
    {
        public static readonly int CAMP = 2;
        public static readonly int TOWER = 3;
        public static readonly int WEAPON_HOUSE = 4;
    }

    public struct ARMY_COLOR_INT
    {
        /// <summary>
        /// Colour indices 0 to 4; ARMY_COLOR_TOTAL sizes the per-colour table built in Reset.
        /// </summary>
        public static readonly int GREEN = 0;
        public static readonly int RED = 2;
        public static readonly int BLUE = 3;
        public static readonly int YELLOW = 1;
        public static readonly int WHITE = 4;
        public static readonly int ARMY_COLOR_TOTAL = 5;
    }

    public class BattleManager : BaseModelMgr
    {

        private static BattleManager uniqueInstance;

        //当前战局信息
        private m_fight_info_toc m_latestFightInfo = null;

        //派兵比例 0～1
        private float m_army_send_rate;

        private Dictionary<ARMY_COLOR, ushort> m_dictWeaponHouseNum;

        private float m_remainTime;

        ARMY_COLOR _myArmyColor;

        public BattleManager()
        {
            addListener();
            Reset(); 
        }

        private void addListener()
        {
            GameDispatcher.AddEventListener<int>("WAR_SET_PERCENT", onMsgSetPercent);
        }

        public void removeListener()
        {
            GameDispatcher.RemoveEventListener<int>("WAR_SET_PERCENT", onMsgSetPercent);
        }

        /// <summary>
        /// The event carries a percentage, so 50 becomes 0.5; a guide_click_cancel guide event
        /// follows.
        /// </summary>
        private void onMsgSetPercent(int rate)
        {
            m_army_send_rate = rate / 100.0f;

            GameDispatcher.Dispatch<string>("NEWER_GUIDE_EVT", "guide_click_cancel");
        }

        public static BattleManager Instance
        {
            get
            {
                if (uniqueInstance == null)
                {
                    uniqueInstance = new BattleManager();
                }

                return uniqueInstance;
            }
        }

        public float sendRate
        {
            get { return m_army_send_rate; }
            set { m_army_send_rate = value; }
        }

        public ARMY_COLOR myArmyColor
        {
            get { return _myArmyColor; }
            set { _myArmyColor = value; }
        }

        public m_fight_info_toc latestFightInfo
        {
            get { return m_latestFightInfo; }
            // Setting a fight adds its weapon houses to the current counts. Reset writes the field
            // directly, so clearing the fight info does not run the count.
            set { m_latestFightInfo = value; updateInitWeponHouseNum(); }
        }

        /// <summary>
        /// Needs fight info to be set; returns the camp of the first role with this id, or green
        /// when no role matches.
        /// </summary>
        public ARMY_COLOR getColorById(uint id)
        {
            ARMY_COLOR result = ARMY_COLOR.GREEN;
            int ctn = m_latestFightInfo.roles.Count;
            for (int i = 0; i < ctn; i++)
            {
                p_fight_role role = m_latestFightInfo.roles[i];

                if (role.id == id)
                {
                    result = (ARMY_COLOR)role.camp;
                    break;
                }
            }

            return result;
        }

        void updateInitWeponHouseNum()
        {
            foreach(p_fight_building building in m_latestFightInfo.buildings)
            {
                if(building.type == BUILDING_TYPE_INT.WEAPON_HOUSE)
                {
                   // A camp outside 0 to 4 has no entry in the table and throws.
                   m_dictWeaponHouseNum[(ARMY_COLOR)building.camp] += 1;
                }
            }
        }

        public ushort getWeaponHouseNum(ARMY_COLOR color)
        {
            return m_dictWeaponHouseNum[color];
        }

        //军队等级
        public ushort getSoldierLev(ARMY_COLOR color)
        {
            // The level is one plus the weapon houses, capped at 4: 0 houses give level 1, 2 give
            // 3 and 5 give 4.
            ushort houseNum = m_dictWeaponHouseNum[color];
            //1 2 3 4 4 ...
            ushort result = 1;
            result += houseNum;

            result = result > 4 ? (ushort)4 : result;
            return result;
        }

        public void setWeaponHouseNum(ARMY_COLOR color , ushort v)
        {
            m_dictWeaponHouseNum[color] = v;
        }

        public void Reset()
        {
            _myArmyColor = ARMY_COLOR.GREEN;
            m_latestFightInfo = null;
            m_army_send_rate = 1;
            // The old table is cleared before a new one replaces it, and each colour then starts
            // at zero.
            if (m_dictWeaponHouseNum != null)
            {
                m_dictWeaponHouseNum.Clear();
            }

            m_dictWeaponHouseNum = new System.Collections.Generic.Dictionary<ARMY_COLOR, ushort>();
            for (var i = 0; i < ARMY_COLOR_INT.ARMY_COLOR_TOTAL; i++)
            {
                m_dictWeaponHouseNum.Add((ARMY_COLOR)i, 0);
            }
        }
    }
	
}
