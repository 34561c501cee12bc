/*
 * Connects the battle server protocol to the local battle scene: socket handlers react to fight
 * messages, dispatcher listeners turn player actions into building calls or requests, and the Send
 * methods build outgoing messages. A fight info message stores the fight in BattleManager, sets
 * the local army colour, may hand absent roles to TrustorManager, loads the level and reports
 * ready. Later move and building sync messages act on buildings that Scene looks up by server id.
 * A fight result shows the result screen and plays a sound; closing that screen dispatches
 * WAR_EXIT and resets the shared battle singletons.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Engine;
using Game;
using Object = UnityEngine.Object;

using game.modules.battle.common;
using game.modules.battle.scene;
using game.modules.battle.building;
using game.modules.battle.AI;
using game.modules.battle.battleConfig;
using game.modules.battle.battleutil;

namespace game.modules.battle
{

    public class BattleController : BaseController<BattleController>
    {
        /// <summary>
        /// Singletons cached when the controller is built; several handlers still reach the same
        /// managers through their Instance properties.
        /// </summary>
        private SceneManager _SceneMgr;
        private BattleManager _BattleMgr;
        private game.modules.battle.battleConfig.BattleConfig _BattleCfg;
        private TrustorManager _TrustorMgr;
        private OrphanArmyMgr _OrphanArmyMgr;

        /// <summary>
        /// Touching each Instance creates that singleton on first use; BattleManager's constructor
        /// also subscribes to WAR_SET_PERCENT and resets its own state.
        /// </summary>
        public BattleController()
        {
            modelMgr = _BattleMgr;
            _BattleMgr = BattleManager.Instance;
            _SceneMgr = SceneManager.Instance;
            _BattleCfg = game.modules.battle.battleConfig.BattleConfig.Instance;
            _OrphanArmyMgr = OrphanArmyMgr.Instance;
        }

        /// <summary>
        /// Returns each battle singleton to its start state: BattleManager goes back to green, no
        /// fight info, send rate 1 and zero weapon houses per colour. The next fight info then
        /// counts its weapon houses from zero.
        /// </summary>
        public void Reset()
        {
            _BattleMgr.Reset();
            _SceneMgr.Reset();
            Scene.Instance.Reset();
            OrphanArmyMgr.Instance.Reset();
            TrustorManager.Instance.Reset();
        }

        protected override void InitListeners()
        {
            base.InitListeners();

            // Each fight message goes to its handler, and the player's battle actions arrive as
            // dispatcher events.
            AddSocketListener("m_match_state_toc", onMsgMatchStat);
            AddSocketListener("m_fight_info_toc", onMsgFightInfo);
            AddSocketListener("m_fight_move_toc", onMsgOtherSendArmy);
            AddSocketListener("m_fight_building_sync_toc", onMsgSyncBuildInfo);
            AddSocketListener("m_fight_building_lvup_toc", onMsgLevUpBegin);
            AddSocketListener("m_fight_building_convert_toc", onMsgConvertBegin);
            AddSocketListener("m_fight_stob_toc", onMsgAttackError);
            AddSocketListener("m_fight_result_toc", onMsgFightResult);
            AddSocketListener("m_fight_quit_toc", onMsgAbortFight);
            AddSocketListener("m_fight_instate_toc", onMsgRoleConnectStat);
            AddSocketListener("m_fight_in_toc", onMsgAckFightIn);
            AddSocketListener("m_fight_soldier_sync_toc", onMsgSyncArmy);
            GameDispatcher.AddEventListener("WAR_GIVEUP", onOprationAbort);
            // Help and attack events share one handler, so both kinds of order go through the same
            // per-building send toward the target.
            GameDispatcher.AddEventListener<List<Transform>, Transform>("evt_send_hlp_armys", OnOpSendArmy);
            GameDispatcher.AddEventListener<List<Transform>, Transform>("evt_send_atk_armys", OnOpSendArmy);
            GameDispatcher.AddEventListener("CLOSE_RESULT", onOprationCloseResult);
        }

        /// <summary>
        /// Base cleanup runs first, then each dispatcher and socket subscription is removed by name
        /// and handler.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            GameDispatcher.RemoveEventListener("WAR_GIVEUP", onOprationAbort);
            GameDispatcher.RemoveEventListener(string.Empty, LoadScene);
            GameDispatcher.RemoveEventListener("WAR_REQUEST_MATCH", OnOpMatch);
            GameDispatcher.RemoveEventListener<List<Transform>, Transform>("evt_send_hlp_armys", OnOpSendArmy);
            GameDispatcher.RemoveEventListener<List<Transform>, Transform>("evt_send_atk_armys", OnOpSendArmy);
            GameDispatcher.RemoveEventListener("CLOSE_RESULT", onOprationCloseResult);

            RemoveSocketListener("m_match_state_toc", onMsgMatchStat);
            RemoveSocketListener("m_match_do_toc", onMsgMatchResult);
            RemoveSocketListener("m_fight_info_toc", onMsgFightInfo);
            RemoveSocketListener("m_fight_move_toc", onMsgOtherSendArmy);
            RemoveSocketListener("m_fight_building_sync_toc", onMsgSyncBuildInfo);
            RemoveSocketListener("m_fight_building_lvup_toc", onMsgLevUpBegin);
            RemoveSocketListener("m_fight_building_convert_toc", onMsgConvertBegin);
            RemoveSocketListener("m_fight_stob_toc", onMsgAttackError);
            RemoveSocketListener("m_fight_result_toc", onMsgFightResult);
            RemoveSocketListener("m_fight_quit_toc", onMsgAbortFight);
            RemoveSocketListener("m_fight_instate_toc", onMsgRoleConnectStat);
            RemoveSocketListener("m_fight_in_toc", onMsgAckFightIn);
            RemoveSocketListener("m_fight_soldier_sync_toc", onMsgSyncArmy);
		
        }

        public void InitMainAsset()
        {
        }

        

        /// <summary>
        /// Starts a fixed local battle: scene id 1, local colour green, then the level1 scene, with
        /// no server fight info involved.
        /// </summary>
        public void LoadScene()
        {
            SceneManager.Instance.currentSceneid = 1;
            _BattleMgr.myArmyColor = ARMY_COLOR.GREEN;

            Application.LoadLevel("level1");
        }

        /// <summary>
        /// Builds a match request with an empty map id list and sends it; the match type is fixed.
        /// </summary>
        public void OnOpMatch()
        {
            m_match_do_tos msg = new m_match_do_tos();
            msg.match_id = 1; //匹配类型，1是人机PVE；2是路人PVP
            List<uint> lst = new List<uint>();
            msg.map_ids = lst;

            SendSocketMessage(msg);
        }


        /// <summary>
        /// Each transform in SrcList must carry a BaseBuilding component, or the lookup gives null
        /// and the call fails; the source buildings send their armies toward Target in list order.
        /// </summary>
        public void OnOpSendArmy(List<Transform> SrcList, Transform Target)
        {
            foreach (Transform tf in SrcList)
            {
                BaseBuilding build = tf.gameObject.GetComponent<BaseBuilding>();
                build.SendArmy(Target);
            }
        }

        private void onOprationAbort()
        {
            SendAbortMsg();
        }

        /// <summary>
        /// WAR_EXIT is dispatched while the battle state still holds the finished fight; Reset
        /// clears it afterwards.
        /// </summary>
        private void onOprationCloseResult()
        {
            GameDispatcher.Dispatch("WAR_EXIT");

            this.Reset();
        }

        private void onMsgCommonHandler(m_hdr vo)
        {
        }

        private void onMsgMatchResult(m_hdr vo)
        {
        }

        private void onMsgMatchStat(m_hdr vo)
        {
        }

        /// <summary>
        /// Starts a fight. The fight info is stored first because TuoGuanSomeOne looks up role
        /// colours in it, and the setter adds this fight's weapon houses to the current counts. A
        /// role listed before the local one is checked against the colour the local army had before
        /// this message.
        /// </summary>
        private void onMsgFightInfo(m_hdr vo)
        {
            m_fight_info_toc tmp = (m_fight_info_toc)vo;
            if (Errors.ErrorTips(tmp.errno, tmp.strerrno))
            {
                return;
            }

            BattleManager.Instance.latestFightInfo = tmp;

            // Roles are checked in list order; the local role only sets the local colour, and every
            // other role, before or after it, is passed to TuoGuanSomeOne.
            foreach (p_fight_role role in tmp.roles)
            {
                Debug.Log("trust info:" + role.id + "  is_in:" + role.is_in);
                Debug.Log("trust info, global role id:" + Singleton<Global>.Instance.role.id);

                if (role.id == Singleton<Global>.Instance.role.id)
                {
                    BattleManager.Instance.myArmyColor = (ARMY_COLOR)role.camp;
                    continue;
                }

                TuoGuanSomeOne(role.id, false);
            }

            uint CurrMapId = tmp.map_id;
            Application.LoadLevel("level1");

            // Needs at least two roles; roles[1] is passed first and roles[0] second, whichever of
            // them is the local player.
            GameDispatcher.Dispatch<p_fight_role, p_fight_role>("WAR_PLAYER_INFO", tmp.roles[1], tmp.roles[0]);

            SendAllPlayerReadyMsg();

            // The rookie training map id is read from the etc value rookie_train_mapid and parsed
            // as uint; on that map the guide controller is created and TrustorManager is stopped,
            // after the trustees were added above.
            if (CurrMapId == uint.Parse(Singleton<Global>.Instance.GetEtcValue("rookie_train_mapid").value))
            {
                Debug.Log("Newer map, no ai");
                BaseController<GuideController>.Create();
                TrustorManager.Instance.Stop();
            }
        }

        /// <summary>
        /// 他方行军
        /// </summary>
        /// <param name="vo"></param>
        private void onMsgOtherSendArmy(m_hdr vo)
        {
            m_fight_move_toc tmp = (m_fight_move_toc)vo;
            if (Errors.ErrorTips(tmp.errno, tmp.strerrno))
            {
                return;
            }

            p_fight_soldier soldier = tmp.soldier;
            BaseBuilding build_to = Scene.Instance.getBuildById(soldier.to);
            BaseBuilding build_from = Scene.Instance.getBuildById(soldier.from);
            // The target building is announced with the soldier count before either branch, so it
            // fires for the local player's moves and for others' moves.
            GameDispatcher.Dispatch<BaseBuilding, int>("WAR_BUILD_BE_TARGETED", build_to, (int)soldier.cnt);

            // A move in the local colour, or in a colour that TrustorManager holds as a trustee,
            // is taken as the server's answer to a move sent from here: the army already exists,
            // and only its client id is swapped for the server id. A move by any other camp is
            // replayed locally from build_from to build_to with the server id and count.
            if (soldier.camp == (byte)BattleManager.Instance.myArmyColor || TrustorManager.Instance.IsMyTrustee((ARMY_COLOR)soldier.camp))
            {
                build_from.m_ArmyAdmin.updateArmyId(tmp.client_id, soldier.id);
                Debug.Log("self army send ack:" + tmp.client_id + " srvid:" + soldier.id);
            }
            else
            {
                build_from.SendArmy(soldier.id, build_to.transform, soldier.cnt);
            }
        }

        /// <summary>
        /// Applies one building update from the server, chosen by opsrc, then publishes soldier
        /// totals. An unknown building id returns early, so that message publishes no totals.
        /// </summary>
        private void onMsgSyncBuildInfo(m_hdr vo)
        {
            m_fight_building_sync_toc tmp = (m_fight_building_sync_toc)vo;
            if (Errors.ErrorTips(tmp.errno, tmp.strerrno))
            {
                return;
            }
            {
                p_fight_building_base build_info = tmp.building;
                Debug.Log("==***********==buildid:soldiernum:" + build_info.id + ":" + build_info.soldier);

                BaseBuilding build = Scene.Instance.getBuildById(build_info.id);
                if (build == null)
                {
                    Debug.Log("S2C: wrong bb id");

                    return;
                }


                // Cases 5 and 7 set troops and start the in-progress effect; 6 and 8 end it, 6 by
                // calling Upgrade and 8 by dropping to level 1 before switching to the new type.
                // Case 2 passes the new camp and level to BeOccpied; 0 and unknown values change
                // nothing.
                switch (tmp.opsrc)
                {
                    case 0:   //正常生产兵结果
                        break;
                    case 1:  // 战斗受到攻击结果
                    case 3:
                    case 4:  //其他兵合并入当前建筑，服务器已经计算出毁灭结果，同步毁灭结果到客户端
                        build.setTroops(build_info.soldier);
                        break;
                    case 6:  //成功造兵
                        build.Upgrade();
                        build.StopBuildInprogressEff();

                        break;
                    case 5:  //开始造兵
                        build.setTroops(build_info.soldier);
                        build.PlayBuildInprogressEff();
                        break;
                    case 8:  //转型成功
                        build.m_BaseData.m_lev = 1;
                        build.SwitchBuild(build_info.type);
                        build.StopBuildInprogressEff();
                        break;
                    case 7:  //开始转型
                        build.setTroops(build_info.soldier);
                        build.PlayBuildInprogressEff();
                        break;
                    case 2:
                        build.BeOccpied((ARMY_COLOR)build_info.camp, (ushort)build_info.lv);
                        break;
                    default:
                        break;
                }
            }

            // Only green and yellow are published, each as current and maximum soldiers;
            // SceneManager's maximum is cast to int.
            List<BloolInfo> lst = new List<BloolInfo>();
            lst.Add(new BloolInfo(ARMY_COLOR.GREEN, 
                SceneManager.Instance.getPlayerTotalSoldierNum(ARMY_COLOR.GREEN),
                (int)SceneManager.Instance.getPlayerMaxSoldierNum(ARMY_COLOR.GREEN)));
            lst.Add(new BloolInfo(ARMY_COLOR.YELLOW,
                SceneManager.Instance.getPlayerTotalSoldierNum(ARMY_COLOR.YELLOW),
                (int)SceneManager.Instance.getPlayerMaxSoldierNum(ARMY_COLOR.YELLOW)));

            GameDispatcher.Dispatch<List<BloolInfo>>("WAR_CHANGE_SOLDIER_NUM", lst);
        }

        /// <summary>
        /// Only reports a server error; success needs no action here.
        /// </summary>
        private void onMsgLevUpBegin(m_hdr vo)
        {
            m_fight_building_lvup_toc tmp = (m_fight_building_lvup_toc)vo;
            if (Errors.ErrorTips(tmp.errno, tmp.strerrno))
            {
                return;
            }

        }

        private void onMsgConvertBegin(m_hdr vo)
        {
            m_fight_building_convert_toc tmp = (m_fight_building_convert_toc)vo;
            if (Errors.ErrorTips(tmp.errno, tmp.strerrno))
            {
                return;
            }
        }

        private void onMsgAttackError(m_hdr vo)
        {
            m_fight_toc tmp = (m_fight_toc)vo;
            if (Errors.ErrorTips(tmp.errno, tmp.strerrno))
            {
                return;
            }
        }

        /// <summary>
        /// Reads roles from latestFightInfo, so a fight info message must have arrived first. The
        /// battle music stops, then the win sound plays if the local role is in win_roles and the
        /// lose sound if it is in lose_roles; a role in neither list gets no sound.
        /// </summary>
        private void onMsgFightResult(m_hdr vo)
        {
            m_fight_result_toc tmp = (m_fight_result_toc)vo;
            if (Errors.ErrorTips(tmp.errno, tmp.strerrno))
            {
                return;
            }

            Debug.Log("Fight end!");

            GameDispatcher.Dispatch<m_fight_result_toc, List<p_fight_role>>("SHOW_RESULT", tmp, BattleManager.Instance.latestFightInfo.roles);
            SoundPlayCtrl.Instance.StopSound("mushroom_menu_tarck_3_6");

            foreach (p_result_role result_role in tmp.win_roles)
            {
                if (Singleton<Global>.Instance.role.id == result_role.id)
                {
                    SoundPlayCtrl.Instance.PlaySound("online_win_3");
                    break;
                }
            }

            foreach (p_result_role result_role in tmp.lose_roles)
            {
                if (Singleton<Global>.Instance.role.id == result_role.id)
                {
                    SoundPlayCtrl.Instance.PlaySound("lose");
                    break;
                }
            }
        }

        private void onMsgAbortFight(m_hdr vo)
        {
            m_fight_quit_toc tmp = (m_fight_quit_toc)vo;
            if (Errors.ErrorTips(tmp.errno, tmp.strerrno))
            {
                return;
            }

            Debug.Log("Fight Aborted");
        }

        /// <summary>
        /// Switches the happy animation for every soldier in buildings of the given colour;
        /// buildings of other colours are left unchanged.
        /// </summary>
        public void onMsgHappyAllSoldiers(ARMY_COLOR color, bool isHappy)
        {
            List<BaseBuilding> allBuilds = Scene.Instance.getAllBuildings();
            for (int i = 0; i < allBuilds.Count; i++)
            {
                BaseBuilding tempBuild = allBuilds[i];
                if (tempBuild.m_BaseData.m_color == color)
                {
                    tempBuild.m_ArmyAdmin.allSoldierPlayHappy(isHappy);
                }
            }
        }

        /// <summary>
        /// The local role's own state is ignored. For any other role, is_in is passed on: true
        /// drops its trusteeship and false may add it. No error check is made on this message.
        /// </summary>
        public void onMsgRoleConnectStat(m_hdr hdr)
        {
            m_fight_instate_toc tmp = (m_fight_instate_toc)hdr;

            if (tmp.role_id == Singleton<Global>.Instance.role.id)
            {
                return;
            }

            Debug.Log("trust info:" + tmp.role_id + "  is_in:" + tmp.is_in);
            TuoGuanSomeOne(tmp.role_id, tmp.is_in);
        }

        /// <summary>
        /// A rejoin (in_state true) removes the role from the trustees. Otherwise the loop checks
        /// only the lowest colour index other than the role's own and adds the role if that index
        /// is the local colour. Example: a green (0) role with local yellow (1) is added, because 0
        /// is skipped and 1 matches; a yellow role with local red (2) is not added, because index 0
        /// stops the loop.
        /// </summary>
        public void TuoGuanSomeOne(uint id, bool in_state)
        {
            if (in_state)
            {
                TrustorManager.Instance.RemoveTrustee(id);
                return;
            }

            bool carePlayer = false;
            ARMY_COLOR User_Color = BattleManager.Instance.getColorById(id);
            for (int i = 0; i < 4; i++)
            {
                if (i == (int)User_Color)
                {
                    continue;
                }
                if (i == (int)BattleManager.Instance.myArmyColor)
                {
                    carePlayer = true;
                    break;
                }
                else
                {
                    break;
                }
            }

            if (carePlayer)
            {
                TrustorManager.Instance.AddTrustee(id);
            }
        }

        public void onMsgAckFightIn(m_hdr hdr)
        {
        }

        public void onMsgSyncArmy(m_hdr hdr)
        {
        }


        //------------------------发送消息----------------------------------

        public void SendAttackMsg(uint SoldierId, byte BuildId, ushort Num)
        {
            m_fight_stob_tos msg = new m_fight_stob_tos();
            msg.soldier_id = SoldierId;
            msg.building_id = BuildId;
            msg.cnt = Num;
            SendSocketMessage(msg);
        }

        public void SendUpgMsg(byte BuildId)
        {
            m_fight_building_lvup_tos msg = new m_fight_building_lvup_tos();
            msg.building_id = BuildId;
            SendSocketMessage(msg);
            Debug.Log("Send msg upgrade:" + msg.building_id);
        }

        public void SendConvertMsg(byte BuildId, byte toType)
        {
            m_fight_building_convert_tos msg = new m_fight_building_convert_tos();
            msg.building_id = BuildId;
            msg.type = toType;
            SendSocketMessage(msg);
            Debug.Log("Send msg switch:" + msg.building_id);
        }

        public void SendAbortMsg()
        {
            m_fight_quit_tos msg = new m_fight_quit_tos();
            SendSocketMessage(msg);
            Debug.Log("Send abort msg.");
        }

        /// <summary>
        /// The caller fills in the move message; it is sent unchanged.
        /// </summary>
        public void SendSndArmyMsg(m_fight_move_tos vo)
        {
            SendSocketMessage(vo);
        }

        public void SendSyncArmyMsg(uint id, ushort cnt)
        {
            m_fight_soldier_sync_tos msg = new m_fight_soldier_sync_tos();
            msg.id = id;
            msg.cnt = cnt;
            SendSocketMessage(msg);
        }

        /// <summary>
        /// Sent by onMsgFightInfo after the level load is requested; the message carries no fields.
        /// </summary>
        public void SendAllPlayerReadyMsg()
        {
            m_fight_in_tos msg = new m_fight_in_tos();
            SendSocketMessage(msg);
        }
    }

    /// <summary>
    /// Current and maximum soldier counts for one colour, sent as a list with
    /// WAR_CHANGE_SOLDIER_NUM.
    /// </summary>
    class BloolInfo
    {
        public ARMY_COLOR color;
        public int hp = 0;
        public int max_hp = 0;

        public BloolInfo(ARMY_COLOR clr, int h, int maxHp)
        {
            color = clr;
            hp = h;
            max_hp = maxHp;
        }
    }
}
