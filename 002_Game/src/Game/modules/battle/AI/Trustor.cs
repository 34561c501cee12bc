/*
 * Plays one side automatically for a trustee id. The constructor resolves that side's color and
 * subscribes to building-targeted events. DoSomeThing, called again and again with elapsed time,
 * waits a random interval and then tries an upgrade, an attack and a patrol, in that order.
 * onBeTargeted may send help from the side's other buildings. Every choice reads live building
 * lists from Scene by color and acts through SendArmyForTrustee or BattleController, and Destroy
 * must be called to remove the event subscription.
 */
using System;
using System.Collections.Generic;
using game.modules.battle.scene;
using game.modules.battle.building;
using Engine;

namespace game.modules.battle.AI
{
    internal class Trustor
    {
        /// <summary>
        /// Seconds after construction during which tryAttack always declines.
        /// </summary>
        static public readonly float ATTACK_SILENT_TIME = 90.0f;

        /// <summary>
        /// Chance thresholds compared against a random roll from 0 to 1; a step goes ahead only
        /// when the roll is at or below its rate, so 0.1 lets about one roll in ten through.
        /// </summary>
        static public readonly float PRO_RATE_ATTACK = 0.1f;
        static public readonly float PRO_RATE_UPG = 0.5f;
        static public readonly float PRO_RATE_HELP = 0.5f;
        static public readonly float PRO_RATE_PATROL = 0.2f;

        /// <summary>
        /// Minimum real-time seconds between two help responses in onBeTargeted.
        /// </summary>
        static public readonly float OP_HELP_INTERVAL = 3f;
        /// <summary>
        /// Bounds of the random wait that DoSomeThing draws on every call before acting.
        /// </summary>
        static public readonly float OP_COMMON_INTERVAL_MIN = 1f;
        static public readonly float OP_COMMON_INTERVAL_MAX = 3f;

        public uint m_TrusteeId;
        public ARMY_COLOR m_TrusteeColor;

        /// <summary>
        /// Real time at construction, used for tryAttack's quiet period.
        /// </summary>
        float m_trustStartTime;
        float m_sinceLastOperation;
        /// <summary>
        /// Despite its name, this holds a timestamp of the last help send; setting it at
        /// construction blocks help for the first OP_HELP_INTERVAL seconds.
        /// </summary>
        float m_sinceLastHelpSend;

        AI_OP_TYPE m_LastOpType;

        public Trustor( uint id )
        {
            m_trustStartTime = UnityEngine.Time.realtimeSinceStartup;
            m_TrusteeId = id;
            m_TrusteeColor = BattleManager.Instance.getColorById( id );
            m_sinceLastHelpSend = UnityEngine.Time.realtimeSinceStartup;
            
            // The handler stays registered until Destroy removes it.
            GameDispatcher.AddEventListener<BaseBuilding,int>(GameEvent.WAR_BUILD_BE_TARGETED, onBeTargeted );
        }

        public void DoSomeThing(float dt)
        {
            m_sinceLastOperation += dt;

            // The threshold is drawn anew on each call. With TrustorManager passing 2 each time,
            // the counter is 2 on the first call and acts only if the draw is at most 2; on the
            // second call it is 4 and always acts.
            if (m_sinceLastOperation < UnityEngine.Random.Range(OP_COMMON_INTERVAL_MIN,OP_COMMON_INTERVAL_MAX))
            {
                return;
            }

            // Steps are tried in priority order and the first one that reports success ends the
            // chain.
            if (tryUpgradeBuilding())
            {
                m_LastOpType = AI_OP_TYPE.UPGRADE_BUILD;
            }
            else if (tryAttack())
            {
                m_LastOpType = AI_OP_TYPE.SEND_ATTK_ARMY; 
            }
            else if (tryPatrol())
            {
                m_LastOpType = AI_OP_TYPE.SEND_PATROL_ARMY;
            }
            // Reset even when no step succeeded, so the next attempt waits a full new interval.
            m_sinceLastOperation = 0f;
        }

        void onBeTargeted( BaseBuilding dstBB, int pa_persons )
        {
            // Help is rate-limited by real time since the last send, not by tick count.
            if( UnityEngine.Time.realtimeSinceStartup - m_sinceLastHelpSend < OP_HELP_INTERVAL )
            {
                return;
            }

            // Only buildings of the trustee's own color trigger help.
            if (dstBB.m_BaseData.m_color != m_TrusteeColor)
            {
                return;   
            }

            if (UnityEngine.Random.Range( 0f, 1f ) > PRO_RATE_HELP)
            {
                return;
            }

            List<BaseBuilding> cache_bd_list = Scene.Instance.getBuildByColor(m_TrusteeColor);
            if ( cache_bd_list == null || cache_bd_list.Count == 0 )
            {
                return;
            }

            for( int i = 0; i < cache_bd_list.Count; ++i )
            {
                BaseBuilding bd = cache_bd_list[i];
                // Every other building of the trustee's color sends toward the targeted one; the
                // target itself is skipped by id.
                if (bd.m_BaseData.m_buildingid == dstBB.m_BaseData.m_buildingid)
                {
                    continue;
                }

                bd.SendArmyForTrustee(dstBB.transform, 0.5f);
            }

            m_sinceLastHelpSend = UnityEngine.Time.realtimeSinceStartup;
            // Also restarts DoSomeThing's wait, so a regular operation does not follow right after
            // a help send.
            m_sinceLastOperation = 0f;
        }

        bool tryUpgradeBuilding()
        {
            if (UnityEngine.Random.Range(0f,1f) > PRO_RATE_UPG)
            {
                return false;
            }

            List<BaseBuilding> cache_bd_list = Scene.Instance.getBuildByColor(m_TrusteeColor);
            if ( cache_bd_list == null || cache_bd_list.Count == 0 )
            {
                return false;
            }

            for( int i = 0; i < cache_bd_list.Count; ++i )
            {
                BaseBuilding bd = cache_bd_list[i];
                // Weapon houses are never upgraded here; the first other building whose data
                // allows an upgrade gets the request, and the loop stops there.
                if(bd.m_BaseData.m_type == BUILDING_TYPE.WEAPON_HOUSE)
                {
                    continue;
                }

                if (bd.m_BaseData.isCanUpgrade())
                {
                    BattleController.Instance.SendUpgMsg(bd.m_BaseData.m_buildingid);
                    return true;
                }
            }

            return true;
        }

        bool tryAttack()
        {
            if( UnityEngine.Time.realtimeSinceStartup - m_trustStartTime < ATTACK_SILENT_TIME )
            {
                return false;
            }

            if (UnityEngine.Random.Range( 0f, 1f ) > PRO_RATE_ATTACK)
            {
                return false;
            }

            List<BaseBuilding> ownbd_list = Scene.Instance.getBuildByColor(m_TrusteeColor);
            List<BaseBuilding> enermy_list = Scene.Instance.getBuildByNotColor(m_TrusteeColor);

            if (ownbd_list == null || ownbd_list.Count == 0 || enermy_list == null || enermy_list.Count == 0)
            {
                return false;
            }
            
            // Picks the enemy building with the most troops at home, keeping the earlier one on
            // ties; for counts 5, 12 and 12 the second is chosen.
            BaseBuilding pri_attack_target = enermy_list[0];
            for (int index = 0; index < enermy_list.Count; ++index)
            {
                if (pri_attack_target.m_BaseData.m_troops_in_home < enermy_list[index].m_BaseData.m_troops_in_home)
                {
                    pri_attack_target = enermy_list[index];
                }
            }

            for (int i = 0; i < ownbd_list.Count; ++i)
            {
                // Every own building sends toward that target with a random second argument
                // between 0.5 and 1.
                ownbd_list[i].SendArmyForTrustee(pri_attack_target.transform,UnityEngine.Random.Range(0.5f,1f));
            }

            return true;
        }

        bool tryPatrol()
        {
            if (UnityEngine.Random.Range(0f, 1f) > PRO_RATE_PATROL)
            {
                return false;
            }

            List<BaseBuilding> cache_bd_list = Scene.Instance.getBuildByColor(m_TrusteeColor);
            if (cache_bd_list == null || cache_bd_list.Count < 2)
            {
                return false;
            }

            // src_bd ends as the own building with the fewest troops at home, keeping the earliest
            // on ties.
            BaseBuilding src_bd = cache_bd_list[0];
            for( int index = 0; index < cache_bd_list.Count; ++index )
            {
                if( src_bd.m_BaseData.m_troops_in_home > cache_bd_list[index].m_BaseData.m_troops_in_home )
                {
                    src_bd = cache_bd_list[index];
                }
            }

            // Random start index: with Count 3 the float lies between 0 and 2.99 and truncates to
            // 0, 1 or 2.
            int i = (int)UnityEngine.Random.Range(0, cache_bd_list.Count - 0.01f);
            BaseBuilding dst = null;
            // Walks forward from that index, wrapping with modulo, until it finds a building whose
            // id differs from src_bd.
            for (int j = cache_bd_list.Count; j >= 0; --j)
            {
                dst = cache_bd_list[i % cache_bd_list.Count];
                if (src_bd.m_BaseData.m_buildingid != dst.m_BaseData.m_buildingid)
                {
                    break;
                }
                else
                {
                    ++i;
                }
            }

            if (dst != null)
            {
                // The chosen building sends troops toward src_bd, the own building holding the
                // fewest troops.
                dst.SendArmyForTrustee(src_bd.transform,UnityEngine.Random.Range(0.5f,1f));
            }

            return true;
        }

        public void Destroy()
        {
            // Detaches the handler registered by the constructor so the event no longer reaches
            // this instance.
            GameDispatcher.RemoveEventListener<BaseBuilding,int>(GameEvent.WAR_BUILD_BE_TARGETED, onBeTargeted );
            m_trustStartTime = 0f;
        }

    }
}
