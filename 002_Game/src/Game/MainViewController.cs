/*
 * Drives the main, fight and GM user interfaces from dispatcher events and server replies. A login
 * reply with errno 0 triggers a role info request. The first role reply stores role, coin and
 * arena data in Global and downloads the main bundle, and then InitMainAsset and ShowMainView
 * build the main view. That view in turn downloads the fight bundle and parents the fight view
 * under itself. Later events switch between the main and fight screens, or convert screen points
 * through the cached UI camera and pass HUD requests to the fight view. Listeners added in
 * InitListeners are removed one for one in Dispose.
 */
using Engine;
using System;
using UnityEngine;

namespace Game
{
    public class MainViewController : BaseController<MainViewController>
    {
        /// <summary>
        /// Prefab from the UI_MAIN bundle, set by InitMainAsset; when it is still null at the first
        /// show, no main view is built.
        /// </summary>
        UnityEngine.Object mainUIAsset;
        /// <summary>
        /// Instance of that prefab; its null check makes creation happen once, and OnRoleInfo uses
        /// it to tell a first reply from a later one.
        /// </summary>
        GameObject mainUI;
        /// <summary>
        /// UIMain component on mainUI; the fight view and GM panel are parented to its transform,
        /// so both need it to exist first.
        /// </summary>
        UIMain main;
        UIFight fight;
        UIGMPanel gmPanel;
        /// <summary>
        /// Cached by AllowMultiTouch during the first main view creation; the HUD methods read it
        /// without a null check, so they expect that step to have run.
        /// </summary>
        UICamera uiCamera;

        protected override void InitListeners()
        {
            base.InitListeners();
            // Each registration here has a matching removal in Dispose with the same event name
            // and type arguments; an entry kept in only one of the two lists leaves a handler
            // registered after the controller is disposed.
            GameDispatcher.AddEventListener("ENTER_GAME_DEBUG", ShowMainDebug);
            GameDispatcher.AddEventListener<Vector2, UIHudUpdateMenu.MenuItemData[]>("SHOW_HUD_UPGRAGE_MENU", ShowHudUpgradeMenu);
            GameDispatcher.AddEventListener("HIDE_HUD_UPGRAGE_MENU", HideUpgradeMenu);
            GameDispatcher.AddEventListener<Vector2, int, int, int>("SHOW_HUD_BUILDING_NUMBER", ShowBuildingNumber);
            GameDispatcher.AddEventListener<int>("HIDE_HUD_BUILDING_NUMBER", HideBuildingNumber);
            GameDispatcher.AddEventListener<int, int, int>("UPDATE_HUD_BUILDING_NUMBER", UpdateBuildingNumber);
            GameDispatcher.AddEventListener<Vector2, string>("SHOW_HUD_TEXT", ShowHudText);
            GameDispatcher.AddEventListener("WAR_ENTER", EnterWar);
            GameDispatcher.AddEventListener("WAR_EXIT", ExitWar);
            GameDispatcher.AddEventListener("SWITCH_USER", SwitchUser);
            GameDispatcher.AddEventListener("SWITCH_USER_SUCCESS", SwitchUserSuccess);
            GameDispatcher.AddEventListener<Rect>("IGNORE_EVENT", IgnoreEvent);
            GameDispatcher.AddEventListener("NOT_IGNORE_EVENT", NotIngoreEvent);
            // Server replies: login leads to a role info request, whose reply builds or refreshes
            // the main view, and coin replies update the totals.
            AddSocketListener("m_system_login_toc", OnLogin);
            AddSocketListener("m_role_info_toc", OnRoleInfo);
            AddSocketListener("m_role_coin_toc", OnRoleCoin);
		}

		public override void Dispose()
		{
            base.Dispose();
            GameDispatcher.RemoveEventListener("ENTER_GAME_DEBUG", ShowMainDebug);
            GameDispatcher.RemoveEventListener<Vector2, UIHudUpdateMenu.MenuItemData[]>("SHOW_HUD_UPGRAGE_MENU", ShowHudUpgradeMenu);
            GameDispatcher.RemoveEventListener("HIDE_HUD_UPGRAGE_MENU", HideUpgradeMenu);
            GameDispatcher.RemoveEventListener<Vector2, int, int, int>("SHOW_HUD_BUILDING_NUMBER", ShowBuildingNumber);
            GameDispatcher.RemoveEventListener<int>("HIDE_HUD_BUILDING_NUMBER", HideBuildingNumber);
            GameDispatcher.RemoveEventListener<int, int, int>("UPDATE_HUD_BUILDING_NUMBER", UpdateBuildingNumber);
            GameDispatcher.RemoveEventListener<Vector2, string>("SHOW_HUD_TEXT", ShowHudText);
            GameDispatcher.RemoveEventListener("WAR_ENTER", EnterWar);
            GameDispatcher.RemoveEventListener("WAR_EXIT", ExitWar);
            GameDispatcher.RemoveEventListener("SWITCH_USER", SwitchUser);
            GameDispatcher.RemoveEventListener("SWITCH_USER_SUCCESS", SwitchUserSuccess);
            GameDispatcher.RemoveEventListener<Rect>("IGNORE_EVENT", IgnoreEvent);
            GameDispatcher.RemoveEventListener("NOT_IGNORE_EVENT", NotIngoreEvent);
            RemoveSocketListener("m_system_login_toc", OnLogin);
            RemoveSocketListener("m_role_info_toc", OnRoleInfo);
            RemoveSocketListener("m_role_coin_toc", OnRoleCoin);
        }

        public void InitMainAsset()
        {
            Resource res = ResourceManager.Instance.GetResource(URLConst.UI_MAIN);
            mainUIAsset = res.MainAsset;
            // Only the main asset reference is kept after the bundle path goes to DestoryResource;
            // ShowMainView instantiates from that reference later.
            ResourceManager.Instance.DestoryResource(res.BundlePath, false, true);
        }

        public void InitFightAsset()
        {
            // Runs once: later calls, including the download callbacks from repeated shows, find
            // fight already set and do nothing.
            if (fight == null)
            {
                Resource res = ResourceManager.Instance.GetResource(URLConst.UI_FIGHT);
                GameObject FightGo = UnityEngine.Object.Instantiate(res.MainAsset) as GameObject;
                FightGo.name = "UIFight ";
                // Parenting under main with zero position and unit scale puts the fight view in
                // the main view's UI space; main must exist by this point.
                FightGo.transform.parent = main.transform;
                FightGo.transform.localPosition = Vector3.zero;
                FightGo.transform.localScale = Vector3.one;
                fight = FightGo.AddComponent<UIFight>();
                // HideFight also calls ShowMain, so building the fight view shows the main screen
                // and starts the background music.
                HideFight();
                ResourceManager.Instance.DestoryResource(res.BundlePath, false, true);
            }
        }       

        public void ShowGmPanel()
        {
            if (gmPanel == null)
            {
                // Loaded by name from Resources rather than from a bundle, and created only on the
                // first show; later shows just reactivate it.
                GameObject go = UnityEngine.Object.Instantiate(Resources.Load("UIGMPanel")) as GameObject;
                go.transform.parent = main.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                gmPanel = go.AddComponent<UIGMPanel>();
            }
            NGUITools.SetActive(gmPanel.gameObject, true, false);
        }

        public void HideGmPanel()
        {
            // gmPanel is created only in ShowGmPanel, so this expects that call to have happened
            // first.
            NGUITools.SetActive(gmPanel.gameObject, false, false);
        }

        public void ShowMainView()
        {
            if (mainUI == null)
            {
                // Multi-touch is turned off on the first build, and this call is also where
                // uiCamera gets cached.
                AllowMultiTouch(false);
                if (mainUIAsset != null)
                {
                    mainUI = UnityEngine.Object.Instantiate(mainUIAsset) as GameObject;
                    mainUI.name = "UIMain";
                    main = mainUI.AddComponent<UIMain>();
                    // Kept across scene loads, which ShowMainDebug does not do.
                    UnityEngine.Object.DontDestroyOnLoad(mainUI);
                }
            }
            ShowMain();
            // Each call starts the fight bundle download; the callback builds the fight view only
            // if it does not exist yet.
            Engine.ResourceManager.Instance.DownLoadBundle(URLConst.UI_FIGHT, (str) =>
            {
                InitFightAsset();
            }, 100);
        }

        /// <summary>
        /// Builds the view the same way as ShowMainView, but hides the main screen, stops its music
        /// and does not keep the object across scene loads. Once the fight bundle arrives, the
        /// HideFight call inside InitFightAsset shows the main screen again.
        /// </summary>
        public void ShowMainDebug()
        {
            if (mainUI == null)
            {
                AllowMultiTouch(false);
                if (mainUIAsset != null)
                {
                    mainUI = UnityEngine.Object.Instantiate(mainUIAsset) as GameObject;
                    mainUI.name = "UIMain";
                    main = mainUI.AddComponent<UIMain>();
                }
            }
            HiddenMain();
            Engine.ResourceManager.Instance.DownLoadBundle(URLConst.UI_FIGHT, (str) =>
            {
                InitFightAsset();
            }, 100);
        }

        public void AllowMultiTouch(bool allow)
        {
            if (uiCamera==null)
            {
                // UICamera.mainCamera is a Camera, so the NGUI UICamera component is fetched from
                // it; when that component is absent the setting is skipped, and a later call tries
                // again.
                uiCamera = UICamera.mainCamera.GetComponent<UICamera>();
            }
            if (uiCamera != null)
            {
                uiCamera.allowMultiTouch = allow;
                // Drag-and-drop items follow the same setting through their static flag.
                UIDragDropItem.multiTouch = allow;
            }
        }

        public void ShowMain()
        {
            if (main != null)
            {
                main.ShowMain();
            }
            // The background music restarts on every call, whether or not main exists.
            SoundManager.Instance.PlayMusic(Global.Instance.GetSoundPath("Background_Music"),true,true,1f);
        }

        public void HiddenMain()
        {
            if (main != null)
            {
                main.HiddenMain();
            }
            SoundManager.Instance.StopMusic(true);
        }

        public void ShowFight()
        {
            // HiddenMain stops the music before the fight view appears; fight must already have
            // been built by InitFightAsset.
            HiddenMain();
            fight.Show();
        }

        public void HideFight()
        {
            ShowMain();
            fight.Hide();
        }

        public void ShowHudUpgradeMenu(Vector2 screenPosition, UIHudUpdateMenu.MenuItemData[] datas)
        {
            SoundPlayCtrl.Instance.PlaySound("in_game_menu_open_02");
            // The Vector2 becomes a Vector3 with z 0 before the UI camera maps it into world
            // space, where the fight view places the menu.
            Vector3 worldPosition = uiCamera.GetComponent<Camera>().ScreenToWorldPoint(screenPosition);
            fight.ShowHudUpgradeMenu(worldPosition, datas);
        }

        public void HideUpgradeMenu()
        {
            SoundPlayCtrl.Instance.PlaySound("in_game_menu_close_02");
            fight.HideUpdateMenu();
        }

        /// <summary>
        /// 构建中的建筑hud菜单
        /// </summary>
        public void ShowBuildingNumber(Vector2 screenPosition, int buildingId, int number, int max)
        {
            Vector3 worldPosition = uiCamera.GetComponent<Camera>().ScreenToWorldPoint(screenPosition);
            fight.ShowBuildingNumber(worldPosition, buildingId, number, max);
        }

        public void HideBuildingNumber(int buildingId)
        {
            fight.HideBuildingNumber(buildingId);
        }

        public void UpdateBuildingNumber(int buildingId, int number, int max)
        {
            fight.UpdateBuildingNumber(buildingId, number, max);
        }

        public void ShowHudText(Vector2 screenPosition, String str)
        {
            Vector3 worldPosition = uiCamera.GetComponent<Camera>().ScreenToWorldPoint(screenPosition);
            fight.ShowHudText(worldPosition, str);
        }

        private void IgnoreEvent(Rect rect)
        {
            // Forwards the rect to main, so main must exist; NOT_IGNORE_EVENT reaches the paired
            // call below.
            main.IngoreEvent(rect);
        }

        private void NotIngoreEvent()
        {
            main.NotIngoreEvent();
        }

        #region 处理逻辑事件
        private void EnterWar()
        {
            ShowFight();
        }

        private void ExitWar()
        {
            // The fight field stays set after Dispose, so InitFightAsset will not build a new one;
            // HideFight then returns to the main screen.
            fight.Dispose();
            HideFight();
        }

        private void SwitchUser()
        {
            HiddenMain();
        }

        private void SwitchUserSuccess()
        {
            ShowMain();
        }

        /// <summary>
        /// Once the game login succeeds the role is asked for; its reply opens the main view.
        /// </summary>
        private void OnLogin(m_hdr hdr)
        {
            // Only errno 0 leads on to the role request; any other value is dropped without a
            // message.
            if (((m_system_login_toc)hdr).errno == 0)
            {
                SendSocketMessage(new m_role_info_tos());
            }
        }

        /// <summary>
        /// The first reply: Global takes the reply's role, coin and arena, then the main bundle loads
        /// and shows the view, which reads them. A later reply, with the main screen up, goes through
        /// Global's setters, whose events refresh the labels.
        /// </summary>
        private void OnRoleInfo(m_hdr hdr)
        {
            m_role_info_toc toc = (m_role_info_toc)hdr;
            // A true result from ErrorTips ends handling, so no data reaches Global.
            if (Errors.ErrorTips(toc.errno, toc.strerrno))
            {
                return;
            }
            if (mainUI != null)
            {
                Global.Instance.SetName(toc.role.name);
                Global.Instance.SetLv(toc.role.lv);
                Global.Instance.SetExp(toc.role.exp);
                Global.Instance.SetGold(toc.coin.gold);
                Global.Instance.SetCopper(toc.coin.copper);
                Global.Instance.SetArenaCup(toc.arena.cup);
                Global.Instance.SetArenaLv(toc.arena.arena_lv);
                return;
            }
            Global.Instance.role = toc.role;
            Global.Instance.coin = toc.coin;
            Global.Instance.arena = toc.arena;
            // The view is built only in this callback, after Global already holds the data it
            // reads.
            ResourceManager.Instance.DownLoadBundle(URLConst.UI_MAIN, (str) =>
            {
                InitMainAsset();
                ShowMainView();
            }, 100);
        }

        /// <summary>
        /// type 1 is gold (元宝), any other copper (铜钱); cnt is the new total.
        /// </summary>
        private void OnRoleCoin(m_hdr hdr)
        {
            m_role_coin_toc toc = (m_role_coin_toc)hdr;
            if (Errors.ErrorTips(toc.errno, toc.strerrno))
            {
                return;
            }
            if (toc.type == 1)
            {
                Global.Instance.SetGold(toc.cnt);
            }
            else
            {
                Global.Instance.SetCopper(toc.cnt);
            }
        }
        #endregion
    }
}
