/*
 * Tracks the state of each guide step in an array indexed by step id and loads the f_guide config
 * on first use. getActiveGuide maps an event name to the step it concerns: a step is matched on
 * its start_event while ACTIVE or on its end_event while STARTED. The constructor arms step 1, and
 * later steps move to START through setGuideStat.
 */
using System;
using Engine;
using System.Collections.Generic;
using Game;

namespace game.modules.guide
{
    enum GuideStat
    {
        GUIDE_STAT_SLEEP = 0,
        GUIDE_STAT_ACTIVE = 1,
        GUIDE_STAT_START = 2,
        GUIDE_STAT_DEAD = 3

    }

    class GuideMgr
    {
        public const string GUIDE_ENTER_FIELD = "guide_enter_field";
        /// <summary>
        /// Several of these constants share the same event string, so they are the same event to
        /// getActiveGuide.
        /// </summary>
        public const string GUIDE_UPG_END = "guide_click_cancel";
        public const string GUIDE_SOLDIER_OUT = "guide_soldier_out";
        public const string GUIDE_OCCUPY_TOWER = "guide_occupy_tower";
        public const string GUIDE_OCCUPY_WPHOUSE = "guide_occupy_wphouse";

        public const string GUIDE_SWITCH_BUILD = "guide_click_cancel";
        public const string GUIDE_SET_SEND_RATE = "guide_click_cancel";
        public const string GUIDE_COMMON_CLICK = "guide_click_cancel";
        
        
        /// <summary>
        /// Step ids index m_GuideStat directly, so every id must be below this value.
        /// </summary>
        public static readonly int MAX_GUIDE_RECORDS = 100;

        GuideStat[] m_GuideStat;
        Dictionary<uint, GuideCfgData> m_dictGuideConfig;



        private static GuideMgr uniqueInstance;

        public GuideMgr()
        {
            m_GuideStat = new GuideStat[MAX_GUIDE_RECORDS];
            for (int i = 0; i < MAX_GUIDE_RECORDS; i++)
            {
                m_GuideStat[i] = GuideStat.GUIDE_STAT_SLEEP;
            }







            // Step 1 is the only step armed at construction.
            m_GuideStat[1] = GuideStat.GUIDE_STAT_ACTIVE;
        }

        public static GuideMgr Instance
        {
            get
            {
                if (uniqueInstance == null)
                {
                    uniqueInstance = new GuideMgr();
                }
                return uniqueInstance;
            }
        }



        public void setGuideStat( uint id, GuideStat stat)
        {
            // An id of 100 or more throws IndexOutOfRangeException.
            m_GuideStat[id] = stat;
        }


        public GuideCfgData getCfgData(uint id)
        {
            if (m_dictGuideConfig == null)
            {
                m_dictGuideConfig = XMLReader.ReadBinaryConfigs<UInt32, GuideCfgData>("f_guide", "解析f_guide配置出错");
            }

            // An id absent from the table throws KeyNotFoundException from the dictionary indexer.
            return m_dictGuideConfig[id];
        }

        public Dictionary<uint, GuideCfgData> getOriginalCfg()
        {
            // Null until getCfgData or getActiveGuide has loaded the table.
            return m_dictGuideConfig;
        }

        public GuideCfgData getActiveGuide(string evtname)
        {
            
            if (m_dictGuideConfig == null)
            {
                m_dictGuideConfig = XMLReader.ReadBinaryConfigs<UInt32, GuideCfgData>("f_guide", "解析f_guide配置出错");
            }

            // The first matching step in dictionary enumeration order wins; a config id of 100 or
            // more throws when its state is read.
            foreach (GuideCfgData gdata in m_dictGuideConfig.Values)
            {
                GuideStat gstat = m_GuideStat[gdata.id];
                if (gdata.start_event == evtname && gstat == GuideStat.GUIDE_STAT_ACTIVE)
                {
                    return gdata;
                }
                else if (gdata.end_event == evtname && gstat == GuideStat.GUIDE_STAT_START)
                {
                    return gdata;

                }
            }

            return null;
        }

        public void Reset()
        {

        }
    }
}
