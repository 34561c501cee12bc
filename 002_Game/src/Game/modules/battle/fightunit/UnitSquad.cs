/*
 * Owns one squad of soldiers moving from a source building to a destination building and keeps
 * them in step. Go spawns m_headCount UnitSoldier objects at the source and emits them; each
 * soldier's stage-end report reaches onMoveComplete, which counts reports and, only when all
 * living soldiers have finished a stage, starts the next one for everybody: Walk after emitting,
 * Enter after walking. Attacked soldiers leave the count, and once all have entered the squad
 * fires guide events for some building types, reports its arrival and destroys itself.
 */
using System;
using System.Collections.Generic;
using SimpleFramework;
using UnityEngine;
using LuaInterface;
using game.modules.battle.pathFinding;
using game.modules.battle.building;
using game.modules.battle.battleutil;
using Game;
using Engine;

namespace game.modules.battle.fightunit
{
    /// <summary>
    /// 小组类
    /// </summary>
    public class UnitSquad : MonoBehaviour
    {
        /// <summary>
        /// These values are also the move states stored in each UnitSoldier.
        /// </summary>
        public static readonly int SHAPE_STATE_INIT = 0;    //小队成形，散开
        public static readonly int SHAPE_STATE_EMITING = 1; //小队成形，生成中
        public static readonly int SHAPE_STATE_EMIT_END = 2;//小队成形，生成完成
        public static readonly int SHAPE_STATE_LINE = 2;    //小队成形，横行
        public static readonly int SHAPE_STATE_WALK = 3;    //小队成形，移动中
        public static readonly int SHAPE_STATE_WALK_END = 4;//小队成形，移动完成
        public static readonly int SHAPE_STATE_ENTERING = 5;//小队成形，进入城池
        public static readonly int SHAPE_STATE_DEAD = 6;    //小队成形，清除

        /// <summary>
        /// Identifier sent with every head count sync message.
        /// </summary>
        public UInt32 m_InSrvId;
        /// <summary>
        /// Client-side id created in Init.
        /// </summary>
        public UInt16 m_InCliId;
        public ARMY_COLOR m_myColor;

        public ArmyData m_myArmy;
        /// <summary>
        /// Number of living soldiers; lowered by one per attacked soldier.
        /// </summary>
        public int m_headCount;
        int m_ShapeState;

        /// <summary>
        /// 士兵列表
        /// </summary>
        List<UnitSoldier> m_SoldierList;

        /// <summary>
        /// Number of soldiers that have finished the current stage; reset to 0 when a stage
        /// advances.
        /// </summary>
        int m_endCounter;
        /// <summary>
        /// End type of the latest stage report, replayed when a loss leaves the remaining soldiers
        /// all finished.
        /// </summary>
        int m_lastEndType;
        /// <summary>
        /// Receives this squad on arrival; ChangeBoss replaces it and Destroy clears it.
        /// </summary>
        EventCallback<UnitSquad> m_reportArrival;

        /// <summary>
        /// Must run before Go; returns the new client id.
        /// </summary>
        public UInt16 Init(ArmyData armyData, int headCount, EventCallback<UnitSquad> onEnteredBuild)
        {
            this.gameObject.name = "UnitSquad";

            m_myArmy = armyData;
            m_myColor = armyData.m_Color;
            m_reportArrival = onEnteredBuild;
            m_headCount = headCount;
            m_SoldierList = new List<UnitSoldier>();
            m_ShapeState = UnitSquad.SHAPE_STATE_INIT;

            m_InCliId = BattleUtil.getID16();
            return m_InCliId;
        }

        public List<UnitSoldier> getAllSoldiers()
        {
            return m_SoldierList;
        }

        /// <summary>
        /// 小队移动
        /// </summary>
        public void Go()
        {
            // Needs at least two path nodes in the army data.
            Vector2 p1 = m_myArmy.m_PathNodeList[0];//pS0
            Vector2 p2 = m_myArmy.m_PathNodeList[1];
            UnityEngine.Vector3 nSrcBuilding = m_myArmy.m_SrcBuilding.position;
            List<Vector2> archList = TeamShapeUtil.getPositionsInArch(p1, Vector2Ext.Angle(Vector2.right, (p2 - p1)), TeamShapeUtil.REDIUS);
            m_endCounter = 0;
            for (int i = 0; i < m_headCount; i++)
            {
                //-------------创建士兵对象
                GameObject gobj = new GameObject();
                // Every soldier starts at the source building's position.
                gobj.transform.position = nSrcBuilding;
                UnitSoldier nSoldier = gobj.AddComponent<UnitSoldier>();
                // Init must precede Emit, since Emit reads path data through the squad set in
                // Init.
                nSoldier.Init(i, this);
                m_SoldierList.Add(nSoldier);
                nSoldier.Emit(onMoveComplete);
            }
        }

        /** 全体士兵播放快乐动画 **/
        public void allSoldierPlayHappy(bool isHappy)
        {
            foreach (UnitSoldier item in m_SoldierList)
            {
                item.PlayHappy(isHappy);
            }
        }

        void onMoveComplete(int type, UnitSoldier theSoldier)
        {
            if (type == UnitConst.END_TYPE_ATTACKED)
            {
                this.m_headCount--;
                m_SoldierList.Remove(theSoldier);
                BaseController<BattleController>.Instance.SendSyncArmyMsg(m_InSrvId, (UInt16)m_headCount);
                // Example: with 5 soldiers and 4 already done emitting, losing the fifth leaves
                // m_headCount 4 and m_endCounter 4; the counter drops to 3 and the last end type
                // is replayed, which brings it back to 4 and starts walking. With no soldiers left
                // nothing advances.
                if (m_headCount > 0 && m_endCounter >= m_headCount)
                {
                    m_endCounter--;
                    onMoveComplete(m_lastEndType, theSoldier);
                }
            }
            else
            {
                m_lastEndType = type;
                m_endCounter++;
                // Reports are ignored until every living soldier has finished this stage.
                if (m_endCounter < m_headCount)
                {
                    return;
                }

                if (type == UnitConst.END_TYPE_EMIT)
                {
                    foreach (UnitSoldier item in m_SoldierList)
                    {
                        item.Walk();
                    }
                    m_endCounter = 0;
                }
                if (type == UnitConst.END_TYPE_WALK)
                {
                    foreach (UnitSoldier item in m_SoldierList)
                    {
                        item.Enter();
                    }
                    m_endCounter = 0;
                }
                // Tower destinations dispatch one guide event when owned by the squad's colour and
                // another otherwise; weapon houses dispatch a third; other types none.
                if (type == UnitConst.END_TYPE_ARRIVED)
                {
                    if (m_myArmy.m_DstBB.m_BaseData.m_type == BUILDING_TYPE.TOWER)
                    {
                        if (m_myColor == m_myArmy.m_DstBB.m_BaseData.m_color)
                        {
                            GameDispatcher.Dispatch<string>("NEWER_GUIDE_EVT", "guide_soldier_out");
                        }
                        else
                        {
                            GameDispatcher.Dispatch<string>("NEWER_GUIDE_EVT", "guide_occupy_tower");
                        }
                    }
                    else if (m_myArmy.m_DstBB.m_BaseData.m_type == BUILDING_TYPE.WEAPON_HOUSE)
                    {
                        GameDispatcher.Dispatch<string>("NEWER_GUIDE_EVT", "guide_occupy_wphouse");
                    }
                    m_endCounter = 0;
                    // Report before Destroy, which clears m_reportArrival.
                    m_reportArrival(this);
                    ///清除无用的小队
                    this.Destroy();
                }
            }
        }

        public void ChangeBoss(EventCallback<UnitSquad> onEnteredBuild)
        {
            m_reportArrival = onEnteredBuild;
        }

        /// <summary>
        /// Destroys each soldier and then this object; exceptions from either step are logged
        /// instead of propagated.
        /// </summary>
        public void Destroy()
        {
            try
            {
                foreach (UnitSoldier item in m_SoldierList)
                {
                    item.Destroy();
                }
            }
            catch (Exception e)
            {
                Extensions.LogError("Exception in squad destroy: " + e.Message + " " + e.StackTrace);
            }

            m_SoldierList.Clear();
            m_reportArrival = null;
            try
            {
                GameObject.Destroy(this.gameObject);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.Log("Squad destroy exception:" + e.Message);
            }
        }
    }
}
