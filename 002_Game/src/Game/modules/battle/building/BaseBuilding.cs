/*
 * Runs one building on the battle map as a Unity component. Awake fills in default data and adds a
 * 2D collider. init loads the skin prefab for the building's type, color and level. Start wires up
 * click, double-click, press and drag callbacks, plus the global upgrade and switch events. Player
 * actions from the menu or a double click go through OpUpgradeBuild and OpSwitchBuild, which send
 * a request to BattleController and mark the building busy. Upgrade, SwitchBuild, setTroops and
 * BeOccpied then apply the results, rebuild the skin through tryGenNewSkinGO and return the
 * building to IDLE. BaseBuildingData holds the numbers and builds the menu items, and BuildingUtil
 * turns type, color and level into a model bundle path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Engine;
using Engine.Audio;
using Engine.Utility;
using Game;
using game.modules.battle.battleConfig;
using game.modules.battle.building.buildingCO;
using game.modules.battle.scene;
using UnityEngine;

namespace game.modules.battle.building
{
    /// <summary>
    /// One instance sits on each building's root object. The static fields are shared across all
    /// buildings, so one open menu and one selected building apply to the whole battle.
    /// </summary>
    public class BaseBuilding : MonoBehaviour
    {
        /// <summary>
        /// Set only in OnCustomClick. Every building receives the WAR_UPGRADE_BUILDING and
        /// WAR_CHANGE_BUILDING events, so OpSwitchBuild and OpUpgradeBuild compare against this
        /// field to let only the building whose menu was opened act on them.
        /// </summary>
        static public BaseBuilding s_LastClickedBuild = null;
        private GameObject m_oldModel; /*当前皮肤*/
        private GameObject m_newModel; /*新皮肤*/
        private GameObject m_GOUpArrow; /*升级箭头*/
        private MovieClip m_mcUpgradeProgressEff; /*升级进度特效*/
        private MovieClip m_mcAttackedFire; /*被攻击时飘出的火焰*/
        private Animator m_oldAnimator; /*当前皮肤动画*/
        private Animator m_newAnimator; /*新皮肤动画*/
        public ArmyAdmin m_ArmyAdmin;

        public BaseBuildingData m_BaseData;
        /// <summary>
        /// Becomes UPGRADING or SWITCHING when a request is sent and returns to IDLE in Upgrade,
        /// SwitchBuild and BeOccpied. While it is not IDLE, new upgrade or switch requests are
        /// dropped and showUpArrow refuses to show the arrow.
        /// </summary>
        private BUILDING_STATE m_myState; /*主动状态*/
        /// <summary>
        /// Set true when a menu opens so that clicking any other building does not open a second
        /// one. OpSwitchBuild and OpUpgradeBuild clear it once the building passes their IDLE
        /// check.
        /// </summary>
        public static bool s_isMenuShow = false;
        public float m_timeFromLastAddTroops;

        /// <summary>
        /// Written only in setPos. Upgrade and SwitchBuild use it to place their HUD text, so that
        /// text appears where the building was on screen at the last setPos call.
        /// </summary>
        private Vector2 m_screenPos; //屏幕坐标

        //--------buildingCO:Controller
        private TowerController m_TowerCO;
        /// <summary>
        /// Created by showPosFlagEff at the building's world position. It is not parented to the
        /// building.
        /// </summary>
        private GameObject m_posFlagEffGO;

        /// <summary>
        /// Runs before init. It creates m_BaseData, which init writes into, and the root
        /// BoxCollider2D, whose offset init and GenNewSkinGO later overwrite with the prefab's
        /// offset.
        /// </summary>
        void Awake()
        {
            gameObject.name = "BaseBuildRoot";
            m_myState = BUILDING_STATE.IDLE;
            m_BaseData = new BaseBuildingData();
            gameObject.AddComponent<BoxCollider2D>();
            m_BaseData.m_type = BUILDING_TYPE.CAMP;
            m_BaseData.m_lev = 1;
            m_BaseData.m_troops_in_home = 0;
        }

        void Start()
        {
            // GameObjectEventListener routes click, double click, press and drag on this object to
            // the handlers below.
            GameObjectEventListener listeners = GameObjectEventListener.Get(gameObject);
            listeners.onClick = OnCustomClick;
            listeners.onDoubleClick = OnCustomDoubleClick;
            listeners.onPress = OnCustomMouseDown;
            listeners.onDrag = OnCustomMouseDrag;
            // These handlers stay registered until Destroy() removes them. Until then the
            // dispatcher holds references to this building.
            GameDispatcher.AddEventListener("WAR_UPGRADE_BUILDING", OpupgradeBuildByMenu);
            GameDispatcher.AddEventListener<BUILDING_TYPE>("WAR_CHANGE_BUILDING", OpSwitchBuild);
        }

        /*确保建筑物在层上相对应的情况，（避免自动化排序功能引起的树不分前后层的情况）*/
        void adjustLeafLayer(GameObject go)
        {
            // The prefab must contain a "root" child with "root/jianzhu" beneath it.
            // Transform.Find returns null for a missing child, and the following dereference would
            // then throw.
            int battleScenLayer = LayerMask.NameToLayer("BattleScenLayer");
            go.layer = battleScenLayer;
            Transform pRoot = go.transform.Find("root");
            pRoot.gameObject.layer = battleScenLayer;
            Transform pjianzhu = pRoot.Find("jianzhu");
            pjianzhu.gameObject.layer = battleScenLayer;
            GameObject gojianzhu = pjianzhu.gameObject;
            var sr = gojianzhu.GetComponent<SpriteRenderer>();
            // Callers overwrite this value with sortingOrder 3 immediately after this method
            // returns.
            sr.sortingOrder = 1;
        }

        /// <summary>
        /// Must follow Awake, because it writes into m_BaseData. Troop count defaults to 100 and
        /// the maximum is fixed at 100. A TowerController is created and started only when type is
        /// TOWER.
        /// </summary>
        public void init(byte ID, BUILDING_TYPE type, ARMY_COLOR color, int lev = 1, float troops = 100)
        {
            m_ArmyAdmin = new ArmyAdmin(this);
            m_BaseData.m_buildingid = ID;
            m_BaseData.m_color = color;
            if(type == BUILDING_TYPE.TOWER)
            {
                m_TowerCO = new TowerController(this);
                m_TowerCO.Start();
            }
            m_BaseData.m_type = type;
            m_BaseData.m_lev = lev;
            m_BaseData.m_troops_in_home = troops;
            m_BaseData.m_max_troops = 100;
            m_timeFromLastAddTroops = float.MaxValue;

            // There is no download fallback here, unlike tryGenNewSkinGO. The bundle at this path
            // has to be available already, or Instantiate receives a null prefab.
            string BBURL = BuildingUtil.getBuildAssetsBundlePath((int)type, (int)m_BaseData.m_color, lev);
            UnityEngine.Object BBPrefab = ResourceManager.Instance.GetResource(BBURL).MainAsset;
            m_oldModel = (GameObject)Instantiate(BBPrefab, Vector3.zero, transform.rotation);

            int battleScenLayer = LayerMask.NameToLayer("BattleScenLayer");
            gameObject.layer = battleScenLayer;
            adjustLeafLayer(m_oldModel);
            m_oldAnimator = m_oldModel.GetComponent<Animator> ();
            // Both animator fields, and below both model fields, refer to the same object after
            // init. Later code reads m_newAnimator and destroys m_oldModel.
            m_newAnimator = m_oldAnimator;
            m_oldModel.transform.SetParent(gameObject.transform);
            m_newModel = m_oldModel;
            //让士兵出现在建筑物下面, 下兵的时候，要求兵的结构分层顺序为： 建筑物属性框 < 士兵 < 建筑物框
            var pSpRoot3 = m_newModel.transform.Find("root/jianzhu").GetComponent<SpriteRenderer>(); //Sprite渲染器3
            pSpRoot3.sortingOrder = 3;

            // Only the offset is copied, not the size. The prefab's collider is then removed, so
            // the raycast in OnCustomMouseDown hits the root collider, which is the object that
            // carries BaseBuilding.
            BoxCollider2D oldBC = m_oldModel.GetComponent<BoxCollider2D>();
            BoxCollider2D newBC = gameObject.GetComponent<BoxCollider2D>();
            newBC.offset = new Vector2(oldBC.offset.x,oldBC.offset.y);
            Destroy(oldBC);

            // The arrow appears only if troops already meet the next level's uplv_soldier.
            // showUpArrow still hides it for buildings of other colors.
            if(m_BaseData.isCanUpgrade())
            {
                showUpArrow(true);
            }
        }


        /// <summary>
        /// Z is left unchanged. The screen position is recomputed from Camera.main at each call.
        /// </summary>
        public void setPos(Vector2 pos)
        {
            transform.SetPositionX(pos.x);
            transform.SetPositionY(pos.y);
            Vector3 tPos = Camera.main.WorldToScreenPoint(this.gameObject.transform.position);
            m_screenPos = new Vector2(tPos.x, tPos.y);

            /*对播放单位发射点的那些特效来说，由于他们已经添加到建筑物自身的子结构里，所以位置不用在设置*/
            if (m_BaseData.m_type == BUILDING_TYPE.TOWER)
            {
                // m_TowerCO exists whenever the type is TOWER, because both init and SwitchBuild
                // create it for that type.
                m_TowerCO.SetEffPos(pos);
            }
        }

        /*显示位置指示灯效果*/
        public void showPosFlagEff()
        {
            /*仅仅显示自己的光效*/
            if(m_BaseData.m_color != BattleManager.Instance.myArmyColor)
            {
                return;
            }

            // The numeric color becomes part of the resource path. For example, a color whose
            // value is 2 loads "battle/C2".
            string path = "battle/C" + (int)m_BaseData.m_color;
            GameObject posFlagEffRes = Resources.Load(path, typeof(GameObject)) as GameObject;
            Vector3 pos = new Vector3(transform.position.x,transform.position.y,0);
            // Each call instantiates a new effect and overwrites the reference held in this field.
            m_posFlagEffGO = (GameObject)Instantiate(posFlagEffRes, pos, transform.rotation);
            m_posFlagEffGO.layer = LayerMask.NameToLayer("BattleScenLayer");
            m_posFlagEffGO.transform.Find("root/Particle System").gameObject.layer = LayerMask.NameToLayer("BattleScenLayer");

        }


        /*外部函数*/
        public void setTroops(float num)
        {
            // Captured before the troop count changes, so the sound below plays only when the
            // building goes from unable to upgrade to able.
            bool oldIsCanUpg = m_BaseData.isCanUpgrade();
            /*更新建筑物的兵数*/
            m_BaseData.m_troops_in_home = (int)num;
            int new_army = (int)m_BaseData.m_troops_in_home;

            if(m_BaseData.m_buildingid == 3)
            {
                Debug.Log("set troops, srv num:" + num);
                Debug.Log("set troops, srv army:" + new_army);
            }

            // Own buildings report their id, current troops, and the soldier value from
            // BattleConfig for their current type and level. Every other building asks the HUD to
            // hide its number.
            if (m_BaseData.m_color == BattleManager.Instance.myArmyColor)
            {
                GameDispatcher.Dispatch("UPDATE_HUD_BUILDING_NUMBER", (int)m_BaseData.m_buildingid
                    , (int)new_army, (int)BattleConfig.Instance.getBuildData((int)m_BaseData.m_type, m_BaseData.m_lev).soldier);
            }
            else
            {
                GameDispatcher.Dispatch("HIDE_HUD_BUILDING_NUMBER", (int)m_BaseData.m_buildingid);
            }

            if (m_BaseData.isCanUpgrade())
            {
                showUpArrow(true);
                if (oldIsCanUpg == false )
                {
                    SoundPlayCtrl.Instance.PlaySound("upgrade_indicator");
                }
            }
            else
            {
                showUpArrow(false);
            }
        }

        void Update(){
        }

        /*控制士兵从本兵营移动到另一个建筑物*/
        public void SendArmy(Transform dstPos)
        {
            // All three sending methods forward to ArmyAdmin, which was created in init. Calling
            // any of them before init throws.
            m_ArmyAdmin.SendArmy(dstPos);
        }

        /*委托AI来操作各建筑物兵营兵的敌对，先暂时用idle事件来触发这个操作*/
        public void SendArmyForTrustee(Transform dstPos, float rate = 0.5f)
        {
            m_ArmyAdmin.SendArmyForTrustee(dstPos, rate);
        }

        public void SendArmy(uint idInSrv, Transform dstPos, int pa_persons)
        {
            m_ArmyAdmin.SendArmy(idInSrv, dstPos, pa_persons);
        }

        /*播放建筑物升级时的特效， 类型：进行中*/
        public void PlayBuildInprogressEff()
        {
            // Created lazily and positioned once, 0.5 units above the building at creation time.
            // Later calls reuse the same clip, so it does not follow a building moved afterwards.
            if(m_mcUpgradeProgressEff == null)
            {
                m_mcUpgradeProgressEff = new MovieClip(URLConst.BUILD_IN_PROGRESS_EFF);
                m_mcUpgradeProgressEff.setPos(gameObject.transform.position.x, gameObject.transform.position.y + 0.5f); //设置坐标到建筑物的头顶
            }
            m_mcUpgradeProgressEff.Play(true);
        }

        /*停止播放建筑物升级时的特效 */
        public void StopBuildInprogressEff()
        {
            // Does nothing if the effect was never played.
            if(m_mcUpgradeProgressEff != null)
            {
                m_mcUpgradeProgressEff.Stop();
            }
        }

        /// <summary>
        /// Called only from OprationAttacked, and only when the home troop count is below 25. The
        /// clip is created once and positioned at the building's center.
        /// </summary>
        private void PlayAttackedFire()
        {
            if(m_mcAttackedFire == null)
            {
                this.m_mcAttackedFire = new MovieClip(URLConst.ATTACKED_FIRE_EFF);
                m_mcAttackedFire.setPos(gameObject.transform.position.x, gameObject.transform.position.y); //设置坐标到建筑物的屋子里
            }

            this.m_mcAttackedFire.Play(false);
            SoundPlayCtrl.Instance.PlaySound("building_fire_1");
        }

        /// <summary>
        /// The level is incremented before tryGenNewSkinGO so the path uses the new level. For
        /// example, level 2 becomes 3 and the level 3 model is loaded. The old skin is destroyed
        /// first. If the bundle must download, the building shows no model until the callback runs.
        /// </summary>
        public void Upgrade()
        {
            m_BaseData.m_lev++;
            Destroy(m_oldModel);
            tryGenNewSkinGO();
            /*收到升级完成的命令，发送临时文字提示， levelup的Sprite渐渐的浮动到了建筑物的上面，通过add偏移量而逐渐消失*/
            if (m_BaseData.m_color == BattleManager.Instance.myArmyColor)
            {

                switch(m_BaseData.m_type)
                {
                    case BUILDING_TYPE.CAMP :
                        GameDispatcher.Dispatch("SHOW_HUD_TEXT", m_screenPos, "人口上限↑\n生产速度↑\n防御↑");
                        break;
                    case BUILDING_TYPE.TOWER :
                        GameDispatcher.Dispatch("SHOW_HUD_TEXT", m_screenPos, "攻速↑\n防御↑");
                        break;
                    default : 
                        break;
                }
            }

            // State must return to IDLE before showUpArrow, because showUpArrow ignores a show
            // request while the building is busy.
            m_myState = BUILDING_STATE.IDLE;
            if (m_BaseData.isCanUpgrade())
            {
                showUpArrow(true);
            }else
            {
                showUpArrow(false);
            }
        }

        /// <summary>
        /// Handles WAR_CHANGE_BUILDING on every listening building. Checks run in order: idle
        /// state, then last-clicked building, then at least 30 troops. Only a building passing all
        /// three sends the convert request and becomes SWITCHING.
        /// </summary>
        private void OpSwitchBuild(BUILDING_TYPE type)
        {
            if(m_myState != BUILDING_STATE.IDLE)
            {
                Debug.Log("Current state:" + m_myState.ToString());
                return;
            }

            // Any idle building receiving the event clears the flag, including buildings that then
            // return because they were not the one clicked.
            s_isMenuShow = false;

            if(s_LastClickedBuild != this)
            {
                return;
            }

            Debug.Log("Received command of switch:" + type.ToString());
            /*切换建筑，需要两个条件： 兵数大于等于30,还有就是处于空闲的状态*/
            if (m_BaseData.m_troops_in_home < 30)
            {
                Debug.Log("troops not enough");
                return;
            }

            PlayBuildInprogressEff();
            /*发送切换命令到消息服务器*/
            BattleController.Instance.SendConvertMsg(m_BaseData.m_buildingid, (byte)type);
            // SWITCHING blocks further upgrade and switch requests until SwitchBuild sets IDLE
            // again.
            m_myState = BUILDING_STATE.SWITCHING;

            /*处理新手流程命令*/
            GameDispatcher.Dispatch("NEWER_GUIDE_EVT", "guide_click_cancel");
        }

        /*响应从菜单传下来的升级命令*/
        private void OpupgradeBuildByMenu()
        {
            OpUpgradeBuild();
        }

        /// <summary>
        /// Checks run in order before anything is sent: not a weapon house, isCanUpgrade, IDLE
        /// state, last-clicked building (menu path only), and level below 4. Only then are the
        /// effect, the sound, the request and the UPGRADING state applied.
        /// </summary>
        private void OpUpgradeBuild(bool isDoubleClick = false)
        {
            /*军火库不可以升级*/
            if(m_BaseData.m_type == BUILDING_TYPE.WEAPON_HOUSE)
            {
                return;
            }

            /*如果不允许升级， 不做任何操作，返回*/
            if(m_BaseData.isCanUpgrade() == false)
            {
                Debug.Log("can not upg");
                return;
            }

            if(m_myState != BUILDING_STATE.IDLE)
            {
                return;
            }

            s_isMenuShow = false;

            // A double click targets this building directly, so it skips the last-clicked check
            // that filters the broadcast menu event.
            if(false == isDoubleClick && s_LastClickedBuild != this)
            {
                return;
            }

            Debug.Log("Op upg from:" + m_BaseData.m_lev);

            // Level 4 is the cap here, even if BattleConfig has data for level 5.
            if (m_BaseData.m_lev >= 4)
            {
                return;
            }

            PlayBuildInprogressEff();

            //--------sound
            SoundPlayCtrl.Instance.PlaySound("in_game_menu_open_02");

            /*发送升级命令到消息服务器*/
            BattleController.Instance.SendUpgMsg(m_BaseData.m_buildingid);
            m_myState = BUILDING_STATE.UPGRADING;
            // The arrow is hidden while upgrading. Upgrade re-evaluates it once the building is
            // IDLE again.
            showUpArrow(false);

            /*处理新手流程命令*/
            GameDispatcher.Dispatch("NEWER_GUIDE_EVT", "guide_click_cancel");
        }

        //操作需要等待五秒
        public void SwitchBuild(byte type)
        {
            // The new type is stored before tryGenNewSkinGO so the bundle path uses it. For
            // example, switching a CAMP to TOWER loads the tower model for the same color and
            // level.
            BUILDING_TYPE oldType = m_BaseData.m_type;
            BUILDING_TYPE newType = (BUILDING_TYPE)type;
            m_BaseData.m_type = (BUILDING_TYPE)type;
            /*销毁当前的皮肤模型*/
            Destroy(m_oldModel);
            tryGenNewSkinGO();
            /*如果修改前的兵站避前为军火库， 那么减少军火库的计数器*/
            if (oldType == BUILDING_TYPE.WEAPON_HOUSE)
            {
                // BattleManager keeps a weapon house count per color. Leaving WEAPON_HOUSE takes
                // one off this color's count and sends onMsgHappyAllSoldiers with false. Entering
                // it, below, adds one and sends true.
                BattleManager.Instance.setWeaponHouseNum(m_BaseData.m_color, (ushort)(BattleManager.Instance.getWeaponHouseNum(m_BaseData.m_color) - 1));
                BattleController.Instance.onMsgHappyAllSoldiers(m_BaseData.m_color,false);

                //--------sound
                if(SceneManager.Instance.getPlayerTotalSoldierNum(m_BaseData.m_color) > 0)
                {
                    SoundPlayCtrl.Instance.PlaySound("solders_downgrade");
                }

            }

            if(newType == BUILDING_TYPE.WEAPON_HOUSE)
            {
                BattleManager.Instance.setWeaponHouseNum(m_BaseData.m_color, (ushort)(BattleManager.Instance.getWeaponHouseNum(m_BaseData.m_color) + 1));
                BattleController.Instance.onMsgHappyAllSoldiers(m_BaseData.m_color,true);

                //--------sound
                if(SceneManager.Instance.getPlayerTotalSoldierNum(m_BaseData.m_color) > 0)
                {
                    SoundPlayCtrl.Instance.PlaySound("musrooms_joy");
                }

            }

            /*收到升级完成的命令，发送临时文字提示， levelup的Sprite渐渐的浮动到了建筑物的上面，通过add偏移量而逐渐消失*/
            if (m_BaseData.m_color == BattleManager.Instance.myArmyColor)
            {
                switch(m_BaseData.m_type)
                {
                    case BUILDING_TYPE.CAMP :
                        GameDispatcher.Dispatch("SHOW_HUD_TEXT", m_screenPos, "人口上限↑");
                        break;
                    case BUILDING_TYPE.TOWER :
                        GameDispatcher.Dispatch("SHOW_HUD_TEXT", m_screenPos, "攻速↑\n防御↑");
                        break;
                    case BUILDING_TYPE.WEAPON_HOUSE :
                        GameDispatcher.Dispatch("SHOW_HUD_TEXT", m_screenPos, "全体攻击↑\n全体防御↑");
                        break;
                    default : 
                        break;
                }
            }


            // The TowerController is created on first need and started each time the building
            // becomes a tower. It is stopped, but kept, when the building switches to another
            // type.
            if(m_BaseData.m_type == BUILDING_TYPE.TOWER)
            {
                if(m_TowerCO == null)
                {
                    m_TowerCO = new TowerController(this);
                }
                m_TowerCO.Start();
            }else if(m_TowerCO != null)
            {
                m_TowerCO.Stop();
            }

            m_myState = BUILDING_STATE.IDLE;
            if (m_BaseData.isCanUpgrade())
            {
                showUpArrow(true);
            }
            else
            {
                showUpArrow(false);
            }
        }

        /// <summary>
        /// Builds the skin for the current type, color and level. If the bundle's MainAsset is
        /// available, the skin is built at once. Otherwise DownLoadBundle is called and
        /// GenNewSkinGO runs in its callback, so the new model may appear one or more frames later.
        /// </summary>
        private void tryGenNewSkinGO()
        {
            string BBURL = BuildingUtil.getBuildAssetsBundlePath((int)m_BaseData.m_type, (int)m_BaseData.m_color, m_BaseData.m_lev);
            UnityEngine.Object BBPrefab = ResourceManager.Instance.GetResource(BBURL).MainAsset;
            if (null == BBPrefab)
            {
                ResourceManager.Instance.DownLoadBundle(BBURL, (str) => 
                {
                    BBPrefab = ResourceManager.Instance.GetResource(BBURL).MainAsset;
                    GenNewSkinGO(BBPrefab);
                }, 100);
            }
            else
            {
                GenNewSkinGO(BBPrefab);
            }
        }

        /// <summary>
        /// Rules: while busy, a show request is ignored but a hide request still works. Buildings
        /// of other colors always end hidden. An existing arrow is only toggled. A new arrow is
        /// loaded only for a show request when none exists yet.
        /// </summary>
        private void showUpArrow(bool isShow)
        {
            if(m_myState != BUILDING_STATE.IDLE && isShow == true)
            {
                return;
            }

            if (m_BaseData.m_color != BattleManager.Instance.myArmyColor)
            {
                if (null != m_GOUpArrow)
                {
                    m_GOUpArrow.SetActive(false);
                }
                return;
            }

            if(isShow == false)
            {
                if (null == m_GOUpArrow)
                {
                    return;
                }
                m_GOUpArrow.SetActive(false);
                return;
            }
            else
            {
                if (m_GOUpArrow != null)
                {
                    m_GOUpArrow.SetActive(true);
                    return;
                }
            }


            // As in tryGenNewSkinGO, a missing asset triggers a download and GenUpArrowSkin runs
            // in the callback. Several show requests during the download each start their own
            // request.
            UnityEngine.Object Prefab = ResourceManager.Instance.GetResource(URLConst.UPG_ARROW).MainAsset;
            if (null == Prefab)
            {
                ResourceManager.Instance.DownLoadBundle(URLConst.UPG_ARROW, (str) => 
                {
                    Prefab = ResourceManager.Instance.GetResource(URLConst.UPG_ARROW).MainAsset;
                    GenUpArrowSkin(Prefab);
                }, 100);
            }
            else
            {
                GenUpArrowSkin(Prefab);
            }
        }

        /// <summary>
        /// The arrow is parented with a local offset of (0.2, 0.38). sortingOrder 4 draws it above
        /// the building sprite, which uses 3.
        /// </summary>
        private void GenUpArrowSkin(UnityEngine.Object Prefab)
        {
            m_GOUpArrow = (GameObject)Instantiate(Prefab, Vector3.zero, transform.rotation);

            m_GOUpArrow.transform.SetParent(gameObject.transform);
            m_GOUpArrow.transform.localPosition = new Vector3(0.2f, 0.38f, 0);
            var pSpRoot5 = m_GOUpArrow.GetComponent<SpriteRenderer>(); //Sprite渲染器5
            pSpRoot5.sortingOrder = 4;
        }

        /// <summary>
        /// After this runs, both model fields and both animator fields refer to the new instance.
        /// Local position is reset to zero so the skin sits on the root.
        /// </summary>
        private GameObject GenNewSkinGO(UnityEngine.Object BBPrefab)
        {
            m_newModel = (GameObject)Instantiate(BBPrefab, Vector3.zero, transform.rotation);

            int battleScenLayer = LayerMask.NameToLayer("BattleScenLayer");
            gameObject.layer = battleScenLayer;
            adjustLeafLayer(m_newModel);
            m_oldAnimator = m_newModel.GetComponent<Animator>();
            m_newAnimator = m_oldAnimator;
            m_newModel.transform.SetParent(gameObject.transform);
            m_newModel.transform.localPosition = Vector3.zero;
            // Storing the new skin here means the next Upgrade or SwitchBuild destroys this
            // instance.
            m_oldModel = m_newModel;

            BoxCollider2D oldBC = m_oldModel.GetComponent<BoxCollider2D>();
            BoxCollider2D newBC = gameObject.GetComponent<BoxCollider2D>();
            // The root collider keeps its previous offset if the prefab has no BoxCollider2D.
            if(oldBC != null)
            {
                newBC.offset = new Vector2(oldBC.offset.x,oldBC.offset.y);
                Destroy(oldBC);
            }

            //让士兵出现在建筑物下面, 下兵的时候，要求兵的结构分层顺序为： 建筑物属性框 < 士兵 < 建筑物框
            m_newAnimator.Play("born");
            var pSpRoot3 = m_newModel.transform.Find("root/jianzhu").GetComponent<SpriteRenderer>(); 
            pSpRoot3.sortingOrder = 3;

            return m_newModel;
        }


        /// <summary>
        /// The m_isShaking guard stops a second hit within the one-second shake from starting a new
        /// coroutine. The fire effect plays only while home troops are below 25.
        /// </summary>
        public void OprationAttacked()
        {
            if(m_isShaking == false)
            {
                StartCoroutine(Shake());
            }

            if(m_BaseData.m_troops_in_home < 25)
            {
                PlayAttackedFire();
            }
        }

        bool m_isShaking = false;
        /// <summary>
        /// Plays "hurt", waits one second, then plays "idle". m_newAnimator is read again after the
        /// wait, so a skin replaced during that second receives the "idle" call.
        /// </summary>
        IEnumerator Shake()
        {
            m_isShaking = true;
            m_newAnimator.Play("hurt");
            yield return new WaitForSeconds(1f);
            m_newAnimator.Play("idle");
            m_isShaking = false;
        }

        /*敌兵靠近本建筑：敌兵数量不等于本兵数量，敌兵靠近了，过了一定时间，修改建筑物的颜色*/
        /* int color : 敌兵的color*/
        /* int newLv : 修改后的等级*/
        public void BeOccpied(ARMY_COLOR color, int newLv)
        {
            //---处理兵营兵的移交
            m_ArmyAdmin.HandOverSoldiers();
            //--ChangeDsp
            m_ArmyAdmin.Reset();
            /*停止播放建筑物升级过程中的特效*/
            StopBuildInprogressEff();
            // A capture cancels any pending upgrade or switch. The state is reset and the progress
            // effect stopped, so the new owner starts from IDLE.
            m_myState = BUILDING_STATE.IDLE;

            /*改变等级， 换皮肤*/
            ARMY_COLOR oldColor = m_BaseData.m_color;
            // Color and level are set before tryGenNewSkinGO so the loaded model matches the new
            // owner and level.
            m_BaseData.m_color = color;
            m_BaseData.m_lev = newLv;

            // The previous skin is deactivated rather than destroyed. GenNewSkinGO then replaces
            // the m_oldModel reference with the new skin.
            m_oldModel.SetActive(false);
            tryGenNewSkinGO();
            /*如果修改前的兵站避前为军火库， 那么减少军火库的计数器*/
            if(m_BaseData.m_type == BUILDING_TYPE.WEAPON_HOUSE)
            {
                // A captured weapon house moves one count from the old color to the new color. The
                // new owner's soldiers are told true and the old owner's soldiers false.
                BattleManager.Instance.setWeaponHouseNum(oldColor, (ushort)(BattleManager.Instance.getWeaponHouseNum(oldColor) - 1));
                BattleManager.Instance.setWeaponHouseNum(color, (ushort)(BattleManager.Instance.getWeaponHouseNum(color) + 1));
                BattleController.Instance.onMsgHappyAllSoldiers(color,true);
                BattleController.Instance.onMsgHappyAllSoldiers(oldColor,false);

                // Sounds depend on whether the local player lost the building (old color was
                // theirs) or gained it (new color is theirs). A weapon house uses different sounds
                // from other types.
                ARMY_COLOR myColor = BattleManager.Instance.myArmyColor;
                //--------sound
                if(oldColor == myColor && SceneManager.Instance.getPlayerTotalSoldierNum(m_BaseData.m_color) > 0)
                {
                    SoundPlayCtrl.Instance.PlaySound("solders_downgrade");
                }

                if(m_BaseData.m_color == myColor && SceneManager.Instance.getPlayerTotalSoldierNum(m_BaseData.m_color) > 0)
                {
                    SoundPlayCtrl.Instance.PlaySound("musrooms_joy");
                }
            }else{
                ARMY_COLOR myColor = BattleManager.Instance.myArmyColor;
                //--------sound
                if(oldColor == myColor && SceneManager.Instance.getPlayerTotalSoldierNum(m_BaseData.m_color) > 0)
                {
                    SoundPlayCtrl.Instance.PlaySound("bachnya_destroy");
                }

                if(m_BaseData.m_color == myColor && SceneManager.Instance.getPlayerTotalSoldierNum(m_BaseData.m_color) > 0)
                {
                    SoundPlayCtrl.Instance.PlaySound("win_star_4_1");
                }
            }
        }

        //鼠标按下左盘
        void OnCustomMouseDown(GameObject go, bool press)
        {
            // On press, this building is passed to TargetSelector as the drag start. On release, a
            // raycast at the mouse finds the target: a building passes its transform, the scene
            // background passes null, and any other collider or a miss sends nothing.
            if (press)
            {
                TargetSelector.Instance.MouseDownHandler(this.gameObject.transform);
            }
            else
            {
                RaycastHit2D rayhit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (rayhit.collider == null)
                {
                    Debug.Log("Hit nothing");
                    return;
                }
                BaseBuilding tmpBaseBuilding = rayhit.collider.gameObject.GetComponent<BaseBuilding>();
                SceneBg tmpSceneBg = rayhit.collider.gameObject.GetComponent<SceneBg>();
                if(tmpBaseBuilding != null )
                {
                    TargetSelector.Instance.MouseUpHandler(rayhit.transform);
                }else if(tmpSceneBg != null)
                {
                    TargetSelector.Instance.MouseUpHandler(null);
                }


            }
        }

        //鼠标拖动
        void OnCustomMouseDrag(GameObject go, Vector2 startPosition, Vector2 endPosition)
        {
            // Converts the current mouse position, not the listener's start and end arguments,
            // into world space for TargetSelector.
            Vector3 worldPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            TargetSelector.Instance.MouseMoveHandler(worldPos);
        }

        void OnMouseDown()
        {
        }

        void OnMouseOver()
        {
        }

        void OnMouseEnter()
        {
            // Unity calls this when the pointer enters this object's collider, which marks the
            // building as a candidate target.
            TargetSelector.Instance.onStartSelectHandler(this.gameObject.transform);
        }

        void OnMouseUp()
        {
        }

        //点击建筑物的时候, 弹出菜单
        void OnCustomClick(GameObject go)
        {
            // Only the local player's buildings open a menu, and only when no menu is already
            // open.
            if(m_BaseData.m_color != BattleManager.Instance.myArmyColor)
            {
                return;
            }

            if(s_isMenuShow == true)
            {
                return;
            }

            s_isMenuShow = true;

            Debug.Log("Building click!");

            s_LastClickedBuild = this;
            Vector3 tPos = Camera.main.WorldToScreenPoint(this.gameObject.transform.position);
            Vector2 spos = new Vector2(tPos.x, tPos.y);

            // The menu receives the building's current screen position and the four items built by
            // getMenuData.
            GameDispatcher.Dispatch("SHOW_HUD_UPGRAGE_MENU", spos, m_BaseData.getMenuData());

            GameDispatcher.Dispatch("NEWER_GUIDE_EVT", "guide_click_cancel");
        }

        //点击建筑物的时候, 直接升级
        void OnCustomDoubleClick(GameObject go)
        {
            // Goes straight to the upgrade checks with isDoubleClick true, with no menu involved.
            OpUpgradeBuild(true);
        }

        private Vector2 getScreenPos()
        {
            // Recomputed from Camera.main on each call, unlike the cached m_screenPos.
            Vector3 tPos = Camera.main.WorldToScreenPoint(this.gameObject.transform.position);
            Vector2 spos = new Vector2(tPos.x, tPos.y);
            return spos;
        }

        /// <summary>
        /// This method hides Component-style naming. Inside it, Destroy(obj) resolves to
        /// Object.Destroy because of the argument. It also removes the listeners added in Start.
        /// </summary>
        public void Destroy()
        {
            GameDispatcher.RemoveEventListener("WAR_UPGRADE_BUILDING", OpupgradeBuildByMenu);
            GameDispatcher.RemoveEventListener<BUILDING_TYPE>("WAR_CHANGE_BUILDING", OpSwitchBuild);
            if(m_TowerCO != null)
            {
                m_TowerCO.Stop();
                m_TowerCO = null;
            }
            
            // Both model fields can refer to the same object at this point, since init and
            // GenNewSkinGO set them equal.
            Destroy(m_newModel);
            Destroy(m_oldModel);
            
            m_newModel = null;
            m_oldModel = null;
            if(m_mcAttackedFire != null)
            {
                m_mcAttackedFire.Destroy();
                m_mcAttackedFire = null;
            }
            
            if(m_mcUpgradeProgressEff != null)
            {
                m_mcUpgradeProgressEff.Destroy();
                m_mcUpgradeProgressEff = null;
            }
            
            m_oldAnimator = null;
            m_newAnimator = null;
            m_ArmyAdmin.Destroy();
            m_ArmyAdmin = null;
            // After this, m_BaseData and m_ArmyAdmin are null. Any later handler or public method
            // on this component that reads them will throw.
            m_BaseData = null;
            
        }

    }

    /// <summary>
    /// Holds the building's numbers and produces the menu entries and the upgrade test, reading
    /// upgrade costs from BattleConfig.
    /// </summary>
    public class BaseBuildingData
    {
        public byte m_buildingid;
        public BUILDING_TYPE m_type;
        public ARMY_COLOR m_color; /*阵营色*/
        public int m_lev; /*等级*/
        /// <summary>
        /// Declared as float, but setTroops stores only whole numbers in it.
        /// </summary>
        public float m_troops_in_home; /*当前兵数*/
        public float m_send_rate; /*发兵比例*/
        public float m_max_troops; /*兵数最大值*/

        //生成Contextmenu显示数据
        public UIHudUpdateMenu.MenuItemData[] getMenuData()
        {
            // The slot order is fixed: camp switch, upgrade, tower switch, weapon house switch.
            // The menu reads entries by index.
            UIHudUpdateMenu.MenuItemData[] itemdata = new UIHudUpdateMenu.MenuItemData[4];
            itemdata[0] = getMenuStatData2Camp();
            itemdata[1] = getMenuStatDataUpg();
            itemdata[2] = getMenuStatData2Tower();
            itemdata[3] = getMenuStatData2WeaponHouse();

            return itemdata;
        }

        //当前要升级的等级需要兵数，如果达不到升级需求，菜单项处于disable的状态
        private UIHudUpdateMenu.MenuItemData getMenuStatDataUpg()
        {
            // Example: at level 2, if the config entry for level 3 has uplv_soldier 40 and there
            // are 35 troops, the item is disabled with text "40". At 40 troops it is enabled. A
            // weapon house, or a missing next-level entry, hides the item.
            UIHudUpdateMenu.MenuItemData data = new UIHudUpdateMenu.MenuItemData();
            if(this.m_type == BUILDING_TYPE.WEAPON_HOUSE)
            {
                data.enable = false;
                data.textVisible = false;

                return data;
            }
            var upgtoLevel = this.m_lev + 1;
            var upTemp = battleConfig.BattleConfig.Instance.getBuildData((int)this.m_type, upgtoLevel);
            if(upTemp == null)
            {
                //1，如果升级失败， 
                data.enable = false;
                data.textVisible = false;
                return data;
            }


            if(this.m_troops_in_home < upTemp.uplv_soldier)
            {
                data.enable = false;
                data.textVisible = true;
                data.text = upTemp.uplv_soldier.ToString();
            }
            else
            {
                data.enable = true;
                data.textVisible = true;
                data.text = upTemp.uplv_soldier.ToString();
            }
            return data;
        }

        //变塔的价格恒定为30个兵
        private UIHudUpdateMenu.MenuItemData getMenuStatData2Tower()
        {
            // Hidden when the building is already a tower. Otherwise the text always reads "30"
            // and the item is enabled from 30 troops upward.
            UIHudUpdateMenu.MenuItemData data = new UIHudUpdateMenu.MenuItemData();
            if(this.m_type == BUILDING_TYPE.TOWER)
            {
                data.enable = false;
                data.textVisible = false;
                return data;
            }
            else
            {
                if(this.m_troops_in_home < 30)
                {
                    data.enable = false;
                }
                else
                {
                    data.enable = true;
                }
                data.textVisible = true;
                data.text = "30";
            }
            return data;
        }

        //变军火库的价格恒定为30个兵
        private UIHudUpdateMenu.MenuItemData getMenuStatData2WeaponHouse()
        {
            // Same rule as the tower item: hidden for a weapon house, otherwise enabled at 30
            // troops or more.
            UIHudUpdateMenu.MenuItemData data = new UIHudUpdateMenu.MenuItemData();
            if(this.m_type == BUILDING_TYPE.WEAPON_HOUSE)
            {
                data.enable = false;
                data.textVisible = false;
                return data;
            }
            else
            {
                if(this.m_troops_in_home < 30)
                {
                    data.enable = false;
                }
                else
                {
                    data.enable = true;
                }
                data.textVisible = true;
                data.text = "30";
            }
            return data;
        }

        //变兵营的价格恒定为30个兵
        private UIHudUpdateMenu.MenuItemData getMenuStatData2Camp()
        {
            UIHudUpdateMenu.MenuItemData data = new UIHudUpdateMenu.MenuItemData();
            // Same outcome as the other switch items, built without an early return: hidden for a
            // camp, otherwise enabled at 30 troops or more.
            if(this.m_type == BUILDING_TYPE.CAMP)
            {
                data.enable = false;
                data.textVisible = false;
            }
            else
            {
                if(this.m_troops_in_home < 30)
                {
                    data.enable = false;
                }
                else
                {
                    data.enable = true;
                }
                data.textVisible = true;
                data.text = "30";
            }
            return data;
        }

        public bool isCanUpgrade()
        {
            bool ret = false;
            if(this.m_type == BUILDING_TYPE.WEAPON_HOUSE)
            {
                /*军火库不允许升级*/
                ret = false;
            }
            // Example: at level 1 with 20 troops, if the level 2 entry has uplv_soldier 25 the
            // result is false. With 25 troops it is true. A missing level 2 entry always gives
            // false.
            var upgtoLevel = this.m_lev + 1;
            var upTemp = battleConfig.BattleConfig.Instance.getBuildData((int)this.m_type, upgtoLevel);
            if(upTemp == null)
            {
                //1，如果升级失败， 
                ret = false;
            }
            else if(this.m_troops_in_home < upTemp.uplv_soldier)
            {
                ret = false;
            }
            else
            {
                ret = true;
            }
            return ret;
        }
    }

    struct BUILDING_CONFIG
    {
        public static readonly int TROOPS_AUTO_INC_FRENQUENCY = 3; /*自动增兵时，隔多少秒自动增兵一次*/
        public static readonly int TROOPS_AUTO_INC_BASE_NUM = 1; /*自动增兵的数量*/
    }

    class BuildingUtil
    {
        /*根据小类型，皮肤，等级来确定模型的id*/
        public static int getBuildModeId(int subType, int color, int lev)
        {
            // A color of 4 is folded to 3 before the id is built.
            if(color == 4)
            {
                color = 3;
            }

            // Example: subType 1, color 2, lev 1 gives 50000 + 1000 + 200 + 10 + 0 = 51210. Each
            // level above 1 adds one.
            int baseIndex = 50000;
            int modelRootIndex = baseIndex + subType * 1000;
            int colorIndex = modelRootIndex + color * 100;
            int staticIndex = colorIndex + 10;
            int lvIndex = staticIndex + lev -1;

            return lvIndex;
        }

        public static string getBuildAssetsBundlePath(int subType, int color, int lev)
        {
            // Any color of 4 or more is folded to 3, so those colors share color 3's models.
            // Example: subType 1, color 2, lev 1 yields "Model/51210.assetbundle".
            if(color >= 4)
            {
                color = 3;
            }

            int id = getBuildModeId(subType, color, lev);
            return "Model/" + id + ".assetbundle";
        }
    } 
}
