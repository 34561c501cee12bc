/*
 * Loads map data per map id from a binary map table and from JSON in asset bundles, and caches it.
 * getCfgDataById first loads the table, stores an empty MapConfigData, and builds the bundle path
 * from the row's resId. LoadAndParseCfg then fills that stored object: pixel size first, then
 * buildings, then collision bytes. Instance gives a shared object, though the public constructor
 * allows others with their own caches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using game;
using LitJson;

namespace game.modules.battle.scene
{
    public class MapConfig
    {
        /// <summary>
        /// Pixels per tile: 40 tiles across give 1280 pixels, and 20 tiles down give 360.
        /// </summary>
        public static readonly int MAP_TILED_WIDTH = 32;
        public static readonly int MAP_TILED_HEIGHT = 18;

        /// <summary>
        /// Entries are inserted before parsing, and parsing fills the stored object in place.
        /// </summary>
        private Dictionary<uint, MapConfigData> m_mapCfgData;

        /// <summary>
        /// Loaded on first use by any getter.
        /// </summary>
        private Dictionary<uint, MapUnitCfgData> m_dictMapUnitConfig;
        private static MapConfig uniqueInstance;

        public MapConfig()
        {
            m_mapCfgData = new Dictionary<uint, MapConfigData>();
        }

        private void loadCfg()
        {
            m_dictMapUnitConfig = XMLReader.ReadBinaryConfigs<uint, MapUnitCfgData>("f_map", "解析f_map配置出错");
        }

        static public MapConfig Instance
        {
            get
            {
                if (uniqueInstance == null) uniqueInstance = new MapConfig();
                return uniqueInstance;
            }
        }

        public string getMapJsonBundlePath(uint mapId)
        {
            if (m_dictMapUnitConfig == null)
            {
                loadCfg();
            }
            // A missing id is only logged; the indexer below then throws KeyNotFoundException.
            if (!m_dictMapUnitConfig.ContainsKey(mapId))
            {
                Debug.Log("getMapresId error:" + mapId);
            }
            var cfg = m_dictMapUnitConfig[mapId];
            // For example, resId 1001 gives "Scene/map/1001_json.assetbundle".
            return "Scene/map/" + cfg.resId + "_json.assetbundle";
        }
        public string getMapBgBundlePath(uint mapId)
        {
            if (m_dictMapUnitConfig == null)
            {
                loadCfg();
            }
            if (!m_dictMapUnitConfig.ContainsKey(mapId))
            {
                Debug.Log("getMapresId error:" + mapId);
            }
            var cfg = m_dictMapUnitConfig[mapId];
            return "Scene/map/" + cfg.resId + ".assetbundle";
        }


        public MapConfigData getCfgDataById(uint mapId)
        {
            if (m_dictMapUnitConfig == null)
            {
                loadCfg();
            }
            // The entry is stored before loading, so if loading throws, later calls return the
            // partly filled object.
            if (m_mapCfgData.ContainsKey(mapId) == false)
            {
                m_mapCfgData[mapId] = new MapConfigData();
                var path = getMapJsonBundlePath(mapId);
                LoadAndParseCfg(path, mapId);
            }
            return m_mapCfgData[mapId];
        }

        /// <summary>
        /// The entry for mapId must already exist; the bundle's main asset is read as a TextAsset.
        /// </summary>
        public void LoadAndParseCfg(string path, uint mapId)
        {
            MapConfigData Cfg = m_mapCfgData[mapId];
            TextAsset txt = Engine.ResourceManager.Instance.GetResource(path).MainAsset as TextAsset;
            string jsonData = txt.text;

            JsonData jsonObj = JsonMapper.ToObject(jsonData);
            JsonData layersJson = jsonObj["layers"];

            int widthCnt = (int)jsonObj["width"];
            int heightCnt = (int)jsonObj["height"];
            // HeightPixel must be set before the building layer is parsed, which flips y with it.
            Cfg.WidthPixel = widthCnt * MAP_TILED_WIDTH;
            Cfg.HeightPixel = heightCnt * MAP_TILED_HEIGHT;

            // Only these two layer names are parsed; if a layer is missing, its list stays null.
            for (int i = 0; i < layersJson.Count; i++)
            {
                if ((string)layersJson[i]["name"] == "BuildingLayer")
                {
                    ParseBuildingLayer(layersJson[i] ,mapId);
                }
                else if ((string)layersJson[i]["name"] == "CollisionLayer")
                {
                    ParseCollsionLayer(layersJson[i],mapId);
                }
            }
        }

        private void ParseBuildingLayer(JsonData BuildingLayerJson, uint mapId)
        {

            JsonData object_s = BuildingLayerJson["objects"];
            MapConfigData Cfg = m_mapCfgData[mapId];
            Cfg.buildList = new List<BuildCfgData>();

            for (int i = 0; i < object_s.Count; i++)
            {
                JsonData building = object_s[i];
                JsonData building_pro = building["properties"];
                int x = (int)building["x"];
                int y = (int)building["y"];

                // 调整位置
                x = x + 34;
                y = y - 12;

                // With HeightPixel 720, raw (606,372) becomes (640,360), then after the flip and
                // centre shift (0,0), and world (0,0) after dividing by 100.
                y = Cfg.HeightPixel - y;

                // 调整中心点位置
                x -= 640;
                y -= 360;

                float tmpX = x / 100f;
                float tmpY = y / 100f;


                BuildCfgData builddata = new BuildCfgData(new Vector2(tmpX,tmpY));

                builddata.id = (int)building_pro["build_id"];
                // The flag is optional; a value of the wrong type is logged and the flag stays
                // false.
                if (building_pro.Keys.Contains("is_show_self_flag"))
                {
                    try
                    {
                        builddata.is_add_camp_flag = (int)building_pro["is_show_self_flag"] == 1;
                    }
                    catch (Exception)
                    {
                        Debug.Log("is_show_self_flag: type error");
                    }

                }

                Cfg.buildList.Add(builddata);
            }
            // Sort orders the buildings by id through CompareTo.
            Cfg.buildList.Sort();
        }

		private void ParseCollsionLayer(JsonData CollsionLayerJson, uint mapId)
		{
			MapConfigData Cfg = m_mapCfgData [mapId];
			// The list has 1600 zero bytes that are overwritten in order; more than 1600 entries
			// throw, and values above 255 keep only their low 8 bits.
			List<byte> vls = new List<byte> ();
			for(int i = 0;i < 1600;i++)
			{
				vls.Add ((byte)0);
			}
			JsonData datasObj = CollsionLayerJson["data"];

            for (int k = 0; k < datasObj.Count; k++)
            {
                int index = (int)datasObj[k];
                vls[k] = (byte)index;
            }
            Cfg.CollsionDataList = vls;
		}

    }

    /// <summary>
    /// The parser sets only pos, id and is_add_camp_flag; the other fields keep their defaults.
    /// </summary>
    public class BuildCfgData : System.IComparable
    {
        public int id;
        public BUILDING_TYPE type;
        public Vector2 pos;
        public int init_troops;
        public int init_lev;
        public ARMY_COLOR init_camp;
        public bool is_add_camp_flag;

        public BuildCfgData(Vector2 p)
        {
            pos = p;
            is_add_camp_flag = false;
        }
        /// <summary>
        /// Orders by id: 1 when this id is greater, 0 when equal, -1 when smaller.
        /// </summary>
        public int CompareTo(object obj)
        {
            try
            {
                int startAffectId;
                // A null or non-BuildCfgData argument makes the id access throw, and the error is
                // rethrown as a plain Exception with the same message.
                BuildCfgData buildObj = obj as BuildCfgData;
                if (this.id > buildObj.id)
                {
                    startAffectId = 1;
                }
                else
                {
                    startAffectId = this.id == buildObj.id ? 0 : -1;
                }
                return startAffectId;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
    }
}
