/*
 * Moves one soldier of a squad through three stages: from its source building to a spawn slot,
 * along to a path node, and into the destination building. UnitSquad creates it, calls Init and
 * then Emit, and calls Walk and Enter only after every soldier has reported the previous stage
 * through the shared callback. Update moves the object toward m_nextLineNode about every 0.03
 * seconds and fires that callback when the target is reached. On entering the building the soldier
 * applies Fight, reports arrival and tears itself down; OnAttackedByOther does the same teardown
 * without Fight.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using game.modules.battle.building;
using game.modules.battle.pathFinding;
using game.modules.battle.scene;
using SimpleFramework;
using UnityEngine;
using LuaInterface;
using Engine;

namespace game.modules.battle.fightunit
{
    /// <summary>
    /// 士兵类
    /// </summary>
    public class UnitSoldier : MonoBehaviour
    {
        /// <summary>
        /// Owning squad; its army data supplies the per-soldier speed rates, path nodes and
        /// destination used here.
        /// </summary>
        public UnitSquad m_mySquad;

        /// <summary>
        /// Position of this soldier in its squad; it indexes the army's per-soldier speed and path
        /// node lists, so it must stay below their lengths.
        /// </summary>
        int m_indexInQuad;
        /// <summary>
        /// Holds one of the UnitSquad.SHAPE_STATE_* values; Update only moves the soldier while it
        /// is emitting, walking or entering.
        /// </summary>
        int m_MoveState;
        int m_pathNodeIdx;
        /// <summary>
        /// Current move target in world x/y, set by Emit, Walk or Enter.
        /// </summary>
        Vector2 m_nextLineNode;
        float m_speedRate;

        /// <summary>
        /// Squad callback fired with an END_TYPE_* code when a move stage ends or the soldier is
        /// attacked.
        /// </summary>
        EventCallback<int, UnitSoldier> m_onMoveComplete;

        /// <summary>
        /// Scratch vector reused by Update for the current position.
        /// </summary>
        Vector2 tempVector2a;

        GameObject m_SkinGO;
        SpriteRenderer m_Weapon0;
        SpriteRenderer m_Weapon1;
        Animator m_Animator;

        /// <summary>
        /// Set true in Start and false on arrival or attack; until Start runs it holds the default
        /// false.
        /// </summary>
        bool m_isAlive;
        bool m_isBeAimed; //士兵是否被瞄准
        //每帧更新
        float _sinceLastUpdate = 0;

        void Start()
        {
            m_isAlive = true;
            m_isBeAimed = false;
        }

        /// <summary>
        /// Sets up the soldier for slot idx of mySquad: reads its speed rate, builds its skin under
        /// this object and shows weapon sprites for the squad colour's soldier level. Must run
        /// before Emit, which reads m_mySquad.
        /// </summary>
        public void Init(int idx, UnitSquad mySquad)
        {
            tempVector2a = new Vector2();

            m_indexInQuad = idx;
            m_mySquad = mySquad;
            m_MoveState = UnitSquad.SHAPE_STATE_INIT;
            
            List<float> SpeedRate_Per_Single = mySquad.m_myArmy.m_SpeedRatePerSingleInSquad;

            // For example, with idx 2 the soldier walks at the third rate in the army's list times
            // BATTLE_CONST.WALK_SPEED.
            m_speedRate = SpeedRate_Per_Single[m_indexInQuad];

            this.gameObject.name = "SoldierRoot";

            // The skin prefab must have root/weapon0 and root/weapon1 children with
            // SpriteRenderers, or the next lines throw.
            m_SkinGO = this.getMySkinGO();
            m_Weapon0 = m_SkinGO.transform.Find("root/weapon0").gameObject.GetComponent<SpriteRenderer>();
            m_Weapon1 = m_SkinGO.transform.Find("root/weapon1").gameObject.GetComponent<SpriteRenderer>();
            m_Animator = m_SkinGO.GetComponent<Animator>();
            if (null == m_Animator)
            {
                m_Animator = null;
            }

            m_SkinGO.transform.SetParent(this.gameObject.transform);
            m_SkinGO.transform.localPosition = new Vector3(0, 0, 1.0f);
            UnitSoldierAniCtl nAniCtrl = m_SkinGO.GetComponent<UnitSoldierAniCtl>();

            ushort lev = BattleManager.Instance.getSoldierLev(m_mySquad.m_myColor);
            // At level 1 or below both weapon sprites are cleared; higher levels get the same
            // sprite in both renderers from the skin cache callback.
            if (lev <= 1)
            {
                this.m_Weapon0.sprite = null;
                this.m_Weapon1.sprite = null;
            }
            else
            {
                UnitSkinCache.Instance.getSprite(m_mySquad.m_myColor, lev, delegate(Sprite theSprite)
                {
                    this.m_Weapon0.sprite = (Sprite)theSprite;
                    this.m_Weapon1.sprite = (Sprite)theSprite;
                });
            }
        }

        public bool isBeAimed
        {
            get
            {
                return m_isBeAimed;
            }
            set
            {
                m_isBeAimed = value;
            }
        }

        /// <summary>
        /// 士兵生成，向目的地移动
        /// </summary>
        public void Emit(EventCallback<int, UnitSoldier> func)
        {
            // Stores the callback and targets this soldier's slot in the first per-soldier path
            // node list; Update then moves it there at plain walk speed.
            this.m_onMoveComplete = func;
            this.m_MoveState = UnitSquad.SHAPE_STATE_EMITING;
            List<Vector2> nList = m_mySquad.m_myArmy.m_PathNodeList_PerSingleInSquad[0];
            this.m_nextLineNode = nList[this.m_indexInQuad];
        }

        public void Walk()
        {
            this.m_MoveState = UnitSquad.SHAPE_STATE_WALK;
            // Walk targets the second path node list, index 1; this class never moves the index
            // further.
            this.m_pathNodeIdx = 1;
            List<Vector2> nList = m_mySquad.m_myArmy.m_PathNodeList_PerSingleInSquad[this.m_pathNodeIdx];
            this.m_nextLineNode = nList[this.m_indexInQuad];
        }

        public void Enter()
        {
            this.m_MoveState = UnitSquad.SHAPE_STATE_ENTERING;
            // Enter ignores the path and heads straight for the destination building's position,
            // dropping z.
            Vector3 nBuilding = m_mySquad.m_myArmy.m_DstBuilding.position;
            this.m_nextLineNode.x = nBuilding.x;
            this.m_nextLineNode.y = nBuilding.y;
        }

        /// <summary>
        /// 移动代码
        /// </summary>
        void Update()
        {
            // Time accumulates across frames until 0.03 s has passed; at 60 fps two frames of
            // about 0.0167 s add up to about 0.033 s and one move covers that whole span, so speed
            // does not depend on frame rate.
            _sinceLastUpdate += Time.deltaTime;
            if (_sinceLastUpdate < 0.03f) //更新频率30fps
                return;

            if (this.m_MoveState == UnitSquad.SHAPE_STATE_EMITING)
            {
                // Step length for this update; emitting and entering use WALK_SPEED alone, walking
                // also multiplies by m_speedRate.
                float smooth = _sinceLastUpdate * BATTLE_CONST.WALK_SPEED;
                this.tempVector2a.x = this.gameObject.transform.position.x;
                this.tempVector2a.y = this.gameObject.transform.position.y;
                this.tempVector2a = Vector2.MoveTowards(this.tempVector2a, this.m_nextLineNode, smooth);

                this.gameObject.transform.position = new Vector3(this.tempVector2a.x, this.tempVector2a.y, 0);

                this.tempVector2a.x = this.gameObject.transform.position.x;
                this.tempVector2a.y = this.gameObject.transform.position.y;
                // MoveTowards never overshoots, so once the target is within one step the distance
                // becomes 0 and falls below the step; this is the arrival test for all three
                // stages.
                if (Vector2.Distance(this.tempVector2a, this.m_nextLineNode) < smooth)
                {
                    // The state changes before the callback, so a Walk call made by the squad from
                    // inside it is not overwritten.
                    this.m_MoveState = UnitSquad.SHAPE_STATE_EMIT_END;
                    this.m_onMoveComplete(UnitConst.END_TYPE_EMIT, this);
                }
            }
            else if (this.m_MoveState == UnitSquad.SHAPE_STATE_WALK)
            {
                // With a speed rate of 1.2 and 0.04 s elapsed the step is 0.048 times WALK_SPEED.
                float smooth = _sinceLastUpdate * BATTLE_CONST.WALK_SPEED * m_speedRate;
                this.tempVector2a.x = this.gameObject.transform.position.x;
                this.tempVector2a.y = this.gameObject.transform.position.y;
                this.tempVector2a = Vector2.MoveTowards(this.tempVector2a, this.m_nextLineNode, smooth);

                this.gameObject.transform.position = new Vector3(this.tempVector2a.x, this.tempVector2a.y, 0);

                this.tempVector2a.x = this.gameObject.transform.position.x;
                this.tempVector2a.y = this.gameObject.transform.position.y;
                if (Vector2.Distance(this.tempVector2a, this.m_nextLineNode) < smooth)
                {
                    this.m_MoveState = UnitSquad.SHAPE_STATE_WALK_END;
                    this.m_onMoveComplete(UnitConst.END_TYPE_WALK, this);
                }
            }
            else if (this.m_MoveState == UnitSquad.SHAPE_STATE_ENTERING)
            {
                float smooth = _sinceLastUpdate * BATTLE_CONST.WALK_SPEED;
                this.tempVector2a.x = this.gameObject.transform.position.x;
                this.tempVector2a.y = this.gameObject.transform.position.y;
                this.tempVector2a = Vector2.MoveTowards(this.tempVector2a, this.m_nextLineNode, smooth);

                this.gameObject.transform.position = new Vector3(this.tempVector2a.x, this.tempVector2a.y, 0);

                this.tempVector2a.x = this.gameObject.transform.position.x;
                this.tempVector2a.y = this.gameObject.transform.position.y;
                if (Vector2.Distance(this.tempVector2a, this.m_nextLineNode) < smooth)
                {
                    // Arrival order: apply the hit to the building, mark dead, report so the squad
                    // can count arrivals, then remove this soldier's objects.
                    this.Fight();
                    this.m_isAlive = false;
                    this.m_MoveState = UnitSquad.SHAPE_STATE_DEAD;
                    this.m_onMoveComplete(UnitConst.END_TYPE_ARRIVED, this);
                    ///清除无用的士兵
                    this.Destroy();
                }
            }
            // Reset only after a real update, so skipped frames keep accumulating.
            _sinceLastUpdate = 0f;
        }

        /// <summary>
        /// Called when this soldier is hit: marks it dead, reports END_TYPE_ATTACKED so the squad
        /// drops it from its count and list, then destroys it. Emit must have set the callback
        /// first.
        /// </summary>
        public void OnAttackedByOther()
        {
            this.m_isAlive = false;
            this.m_MoveState = UnitSquad.SHAPE_STATE_DEAD;
            this.m_onMoveComplete(UnitConst.END_TYPE_ATTACKED, this);
            ///清除无用的士兵
            this.Destroy();
        }

        public bool isAlive()
        {
            return m_isAlive;
        }

        /// <summary>
        /// Applies this soldier's arrival to the destination building, looked up by the army's
        /// destination id cast to a byte; the building is only attacked when its colour differs
        /// from the squad's, and a missing building is logged and ignored.
        /// </summary>
        public void Fight()
        {
            BaseBuilding nDstBuilding = Scene.Instance.getBuildById((Byte)(m_mySquad.m_myArmy.m_DstBuildId));
            if (null == nDstBuilding)//error
            {
                UnityEngine.Debug.Log("Fight error: can not find target");
                return;
            }

            if (nDstBuilding.m_BaseData.m_color != m_mySquad.m_myColor)
            {
                nDstBuilding.OprationAttacked();
            }
        }

        /// <summary>
        /// Instantiates the soldier skin from the bundle chosen by the army colour, at the origin
        /// with this object's rotation, on the BattleScenLayer layer; Init then reparents it.
        /// </summary>
        GameObject getMySkinGO()
        {
            var path = UnitConst.getSoldierBundlePath((int)m_mySquad.m_myArmy.m_Color, (int)1);
            UnityEngine.Object nObj = ResourceManager.Instance.GetResource(path).MainAsset;
            GameObject nSoldierGO = (GameObject)GameObject.Instantiate(nObj, Vector3.zero, this.transform.rotation);
            nSoldierGO.name = "Soldier";
            nSoldierGO.layer = LayerMask.NameToLayer("BattleScenLayer");
            return nSoldierGO;
        }

        /// <summary>
        /// Sets the Animator integer ANI_STATE to 1 for happy and 2 otherwise; skins without an
        /// Animator are left alone.
        /// </summary>
        public void PlayHappy(bool isHappy)
        {
            if (null == m_Animator)
            {
                return;
            }
            if (isHappy)
            {
                m_Animator.SetInteger("ANI_STATE", 1);
            }
            else
            {
                m_Animator.SetInteger("ANI_STATE", 2);
            }
        }

        /// <summary>
        /// Refreshes both weapon sprites for the squad colour's current level, as Init does.
        /// </summary>
        void onHappyAniEnd(int AniType)
        {
            SpriteRenderer nWeapon = null;
            if (AniType == UnitConst.ANI_TYPE_UPG)
            {
                nWeapon = this.m_Weapon0;
            }
            else if (AniType == UnitConst.ANI_TYPE_DWNG)
            {
                nWeapon = this.m_Weapon1;
            }
            ushort lev = BattleManager.Instance.getSoldierLev(m_mySquad.m_myColor);
            if (lev <= 1)
            {
                this.m_Weapon0.sprite = null;
                this.m_Weapon1.sprite = null;
            }
            else
            {
                UnitSkinCache.Instance.getSprite(m_mySquad.m_myColor, lev, delegate(Sprite theSprite)
                {
                    // A destroyed or cleared skin compares false, so a sprite delivered after
                    // teardown is dropped.
                    if (m_SkinGO)
                    {
                        this.m_Weapon0.sprite = (Sprite)theSprite;
                        this.m_Weapon1.sprite = (Sprite)theSprite;
                    }
                });
            }
        }

        /// <summary>
        /// Destroys the skin and the soldier root, then clears m_SkinGO; because of that check,
        /// later calls, such as the soldier's own call after its squad has already destroyed it, do
        /// nothing.
        /// </summary>
        public void Destroy()
        {
            if (null != m_SkinGO)
            {
                GameObject.Destroy(m_SkinGO);
                GameObject.Destroy(this.gameObject);
            }
            m_SkinGO = null;
        }
    }
}
