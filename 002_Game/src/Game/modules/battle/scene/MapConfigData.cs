/*
 * Holds one map's parsed data: its pixel size, its buildings sorted by id and its collision bytes,
 * all filled in by MapConfig.
 */
using System.Collections.Generic;


using UnityEngine;

namespace game.modules.battle.scene
{
    public class MapConfigData
    {
        public int mapID;
        public string bgPath;
        public int WidthPixel;
        public int HeightPixel;
        public List<BuildCfgData> buildList;
        public List<byte> CollsionDataList;

        public MapConfigData() { }

        /// <summary>
        /// Linear search that returns the first match, or null; int ids and uint ids compare as
        /// long, so negative ids never match.
        /// </summary>
        public BuildCfgData getBuildCfgById(uint id)
        {
            BuildCfgData bcfg = null;
            if (buildList == null)
            {
                return null;
            }
            int count = buildList.Count;
            for (int i = 0; i < count; i++)
            {
                if (buildList[i].id == id)
                {
                    bcfg = buildList[i];
                    break;
                }
            }
            return bcfg;
        }
    }

}
