/*
 * Loads the battle's asset bundles when the level starts, then builds the background sprite and
 * one BaseBuilding for each configured server building, and answers lookups over those buildings.
 * Start stores the component as the static Instance and fills sceneAssets from prepareAssetsList,
 * then from prepareNewSceneAssetsList. It hands that array to the resource manager, which reports
 * progress to OnPerActorLoginAssetLoaded and completion to OnAssetsLoaded. The asset lists and
 * InitBuildings all read BattleManager.Instance.latestFightInfo, so it must hold the fight before
 * Start runs. m_BuildingList stays null until InitBuildings runs, and Reset sets it to null again.
 */
using UnityEngine;
using System.Collections.Generic;
using Engine;
using game.modules.battle.battleConfig;
using XNet;
using Game;
using game.modules.battle.building;

namespace game.modules.battle.scene
{

    public class Scene: MonoBehaviour
    {
        public List<string> sceneAssets = null;
        /// <summary>
        /// Handle returned by DownLoadBundlesExt in Start; Reset drops it.
        /// </summary>
        ResourceDownloadTask _loadTask;
        /// <summary>
        /// Filled by InitBuildings in server order, minus buildings the map config lacks; null
        /// before that and after Reset.
        /// </summary>
        public List<BaseBuilding> m_BuildingList;
        /// <summary>
        /// Background object created in OnAssetsLoaded and destroyed by Reset.
        /// </summary>
        GameObject _GOBG = null;
        private static bool m_isStaticAssetsLoaded;
        
        /// <summary>
        /// Set by Start, so the most recently started Scene wins; Reset does not clear it.
        /// </summary>
        private static Scene  m_uniqueInstance = null;
        public static Scene  Instance
        {
            get {
                return m_uniqueInstance;
            }
        }

        /// <summary>
        /// The level holds this component: on start it loads the fight's assets, and OnAssetsLoaded
        /// builds the field.
        /// </summary>
        void Start()
        {
            m_uniqueInstance = this;
            sceneAssets = new List<string>();
            prepareAssetsList();
            prepareNewSceneAssetsList();
            // Bundle order is building skins, soldiers, the three arrow and range assets, then the
            // map json and background.
            _loadTask = ResourceManager.Instance.DownLoadBundlesExt(sceneAssets.ToArray(), OnAssetsLoaded, OnPerActorLoginAssetLoaded, null, null, null, 100);
        }

        void prepareNewSceneAssetsList()
        {
            Game.m_fight_info_toc fightinfo = BattleManager.Instance.latestFightInfo;
            // Both bundle paths are keyed by the fight's map_id; OnAssetsLoaded recomputes the
            // background path to fetch its texture after download.
            string mapJsonBundlePath = MapConfig.Instance.getMapJsonBundlePath(fightinfo.map_id);
            string mapBgBundlePath = MapConfig.Instance.getMapBgBundlePath(fightinfo.map_id);


            sceneAssets.Add(mapJsonBundlePath);
            sceneAssets.Add(mapBgBundlePath);
        }

        void OnPerActorLoginAssetLoaded(Resource res, int listCount, int index)
        {
           
            // Progress is index / (listCount + index); with index 3 and listCount 7 the bar shows
            // 0.3.
            DefaultUI.ShowLoading(string.Empty,"加载场景...", (float)index / (float)(listCount+index),showProgress:true,showCompany:false);
        }

        /// <summary>
        /// Linear scan that returns the first building whose m_buildingid matches, or null when the
        /// list is not built or nothing matches.
        /// </summary>
        public BaseBuilding getBuildById(byte id)
        {
            BaseBuilding build = null;
            if (m_BuildingList == null) return build;
            foreach (BaseBuilding b in m_BuildingList)
            {
                if (b.m_BaseData.m_buildingid == id)
                {
                    build = b;
                    break;
                }
            }
            return build;
        }

        /// <summary>
        /// Builds a new list on each call, in m_BuildingList order, so callers may change it
        /// without touching the scene's list.
        /// </summary>
        public List<BaseBuilding> getBuildByColor(ARMY_COLOR color)
        {
            List<BaseBuilding> list = new List<BaseBuilding>();
            for (int i = 0; i < m_BuildingList.Count; i++)
            {
                BaseBuilding build = m_BuildingList[i];
                if (build.m_BaseData.m_color == color)
                {
                    list.Add(build);
                }
            }

            return list;
        }

        /// <summary>
        /// Complement of getBuildByColor: every building whose color differs, neutral ones included
        /// if they carry another color.
        /// </summary>
        public List<BaseBuilding> getBuildByNotColor(ARMY_COLOR color)
        {
            List<BaseBuilding> list = new List<BaseBuilding>();
            for (int i = 0; i < m_BuildingList.Count; i++)
            {
                BaseBuilding build = m_BuildingList[i];
                if (build.m_BaseData.m_color != color)
                {
                    list.Add(build);
                }
            }

            return list;
        }

        /// <summary>
        /// Returns the live list, not a copy; it is null before InitBuildings and after Reset.
        /// </summary>
        public List<BaseBuilding> getAllBuildings()
        {
            return m_BuildingList;
        }
       
        
        /// <summary>
        /// Order matters: the loading screen closes, then the background and buildings are built,
        /// and only then are WAR_ENTER and the first guide event sent, so listeners can already
        /// query the buildings.
        /// </summary>
        void OnAssetsLoaded(object userData = null)
        {
            DefaultUI.CloseLoading();
            Game.m_fight_info_toc fightinfo = BattleManager.Instance.latestFightInfo;
            string mapBgBundlePath = MapConfig.Instance.getMapBgBundlePath(fightinfo.map_id);


            // The background texture comes from the bundle downloaded in Start; the sprite's pivot
            // is its centre.
            Texture2D sceneBgTexture = Engine.ResourceManager.Instance.GetResource(mapBgBundlePath).MainAsset as Texture2D;
            _GOBG = new GameObject();
            _GOBG.name = "SceneBg";
            // SceneBg is added before the SpriteRenderer, but its Start, which adds the collider,
            // runs later, so the collider can fit the sprite.
            _GOBG.AddComponent<SceneBg>();
            SpriteRenderer _r = _GOBG.AddComponent<SpriteRenderer>();
            _r.sprite = Sprite.Create(sceneBgTexture, new Rect(0, 0, sceneBgTexture.width, sceneBgTexture.height), new Vector2(0.5f, 0.5f));
            _GOBG.layer = 9;
            _GOBG.transform.SetPositionZ(1f);

            InitBuildings();

            GameDispatcher.Dispatch("WAR_ENTER");
            // GuideMgr matches this name as a start event, which arms the first battle guide step.
            GameDispatcher.Dispatch<string>("NEWER_GUIDE_EVT", "guide_enter_field");

            SoundPlayCtrl.Instance.PlaySound("mushroom_menu_tarck_3_6");
        }

        void InitBuildings()
        {
            // Without fight info no list is created, so m_BuildingList keeps its previous value.
            if (BattleManager.Instance.latestFightInfo == null)
            {
                return;
            }
            Game.m_fight_info_toc fightinfo = BattleManager.Instance.latestFightInfo;
            int _Count = fightinfo.buildings.Count;
            m_BuildingList = new List<BaseBuilding>();
            Game.p_fight_building buildingData;
            MapConfigData mapCfgData = MapConfig.Instance.getCfgDataById(fightinfo.map_id);
            for (int i = 0; i < _Count; i++)
            {
                buildingData = fightinfo.buildings[i];
                // A building with no entry for this map is skipped, so m_BuildingList can be
                // shorter than the server list and getBuildById can miss its id.
                BuildCfgData bcfg = mapCfgData.getBuildCfgById(buildingData.id);
                if (bcfg == null) //如果没有此id建筑的设置则skip
                {
                    continue;
                }
                GameObject _newGO = new GameObject();
                BaseBuilding _Build = _newGO.AddComponent<BaseBuilding>();
                m_BuildingList.Add(_Build);
                Vector2 _pos = bcfg.pos;
                // The server sends type and camp as numbers, which are cast to the battle enums;
                // init runs before setPos.
                _Build.init(buildingData.id, (BUILDING_TYPE)buildingData.type, (ARMY_COLOR)buildingData.camp, buildingData.lv, buildingData.soldier);
                _Build.setPos(_pos);
                //显示建筑的人数
                Vector3 p = Camera.main.WorldToScreenPoint(_newGO.transform.position);
                // The HUD anchor is 50 pixels left of and above the building's screen point; a
                // building at screen (400, 300) gets (350, 350).
                Vector2 _pos2 = new Vector2(p.x-50,p.y+50) ;

                if (bcfg.is_add_camp_flag == true)
                {
                    _Build.showPosFlagEff();
                }
				// Troops at home are passed twice, as both the current and the second number.
				GameDispatcher.Dispatch<Vector2, int, int, int>("SHOW_HUD_BUILDING_NUMBER", _pos2, (int)_Build.m_BaseData.m_buildingid, (int)_Build.m_BaseData.m_troops_in_home, (int)_Build.m_BaseData.m_troops_in_home);
                if (_Build.m_BaseData.m_color != BattleManager.Instance.myArmyColor)//敌方建筑的人数需要隐藏
                {
                    GameDispatcher.Dispatch<int>("HIDE_HUD_BUILDING_NUMBER", (int)_Build.m_BaseData.m_buildingid);
                }
            }
        }

        /// <summary>
        /// Tears down what Start and OnAssetsLoaded built: each building runs its own Destroy and
        /// then loses its GameObject. Deactivating the main camera makes Camera.main return null
        /// afterwards. sceneAssets ends up null, so Start must run again before the lists are used.
        /// </summary>
        public void Reset()
        {
            if (m_BuildingList != null)
            {
                foreach (BaseBuilding b in m_BuildingList)
                {
                    b.Destroy();
                    GameObject.Destroy(b.gameObject);
                }

                m_BuildingList.Clear();
                m_BuildingList.Clear();
            }
            m_BuildingList = null;

            Camera.main.gameObject.SetActive(false);

            sceneAssets.Clear();
            sceneAssets = null;

            _loadTask = null;

            GameObject.Destroy(_GOBG);
            _GOBG = null;

        }

        /// <summary>
        /// The units that InitBuildings and the first marches instantiate at once: each server
        /// building's skin, each camp's soldier, the drag arrow, the upgrade arrow and the tower
        /// range. Skins for later levels and types load when they are needed.
        /// </summary>
        void prepareAssetsList()
        {
            Game.m_fight_info_toc fightinfo = BattleManager.Instance.latestFightInfo;
            foreach (Game.p_fight_building b in fightinfo.buildings)
            {
                // One entry per server building and one per role, so the list can repeat a bundle
                // path when several entries share a type, camp and level.
                sceneAssets.Add(BuildingUtil.getBuildAssetsBundlePath(b.type, b.camp, b.lv));
            }
            foreach (Game.p_fight_role role in fightinfo.roles)
            {
                // Each role's camp requests its level 1 soldier bundle.
                sceneAssets.Add(game.modules.battle.fightunit.UnitConst.getSoldierBundlePath(role.camp, 1));
            }
            sceneAssets.Add(URLConst.RIGHT_ARROW);
            sceneAssets.Add(URLConst.UPG_ARROW);
            sceneAssets.Add(URLConst.TOWER_RANGE_CIRCLE);
        }

        void initBg()
        {
            
        }

        void initBuildings()
        {
           
        }
       

    }

}
