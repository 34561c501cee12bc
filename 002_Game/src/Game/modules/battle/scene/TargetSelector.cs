/*
 * Drag-to-send state machine for the player's armies. MouseDownHandler on one of the player's
 * buildings enters SELECTING with one arrow. While selecting, onStartSelectHandler records the
 * building under the pointer as the target, and a hovered own building that is new becomes another
 * source with its own arrow. MouseMoveHandler stretches and turns every arrow toward the mouse.
 * MouseUpHandler sends an attack or help event or cancels, and Reset destroys the arrows and
 * returns to idle. The lists exist only while selecting.
 */
using UnityEngine;
using Engine;
using Engine.Utility;
using System.Collections.Generic;
using game.modules.battle.building;

namespace game.modules.battle.scene
{
    public class TargetSelector : EventDispatcher 
    {

        private const int STAT_IDLE = 0;
        private const int STAT_SELECTING = 1;

        private int _state;
        /// <summary>
        /// m_arrowList and m_srcBuildList grow together, so arrow i starts at source building i.
        /// </summary>
        private List<GameObject> m_arrowList; //in case of multi selected buildings
        private List<Transform> m_srcBuildList;
        /// <summary>
        /// Last building passed to onStartSelectHandler, stored even when it is an enemy's.
        /// </summary>
        private Transform m_targetBuilding;
        /// <summary>
        /// Unscaled arrow length in world units, set by getOneArrow and used by MouseMoveHandler as
        /// the divisor for arrow scale.
        /// </summary>
        private float _tempArrowWidth;
        private static TargetSelector _instance;

        /// <summary>
        /// Never reset, so arrow names stay distinct for the life of this instance.
        /// </summary>
        private int arrowIdCounter = 0;

        public TargetSelector()
        {
            // Calling Reset puts a new selector in the idle state with null lists.
            Reset();

        }


        public static TargetSelector Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TargetSelector();
                }
                return _instance;
            }
        }

        public void MouseDownHandler(Transform CurrentBuild)
        {
            // A second press while already selecting is ignored.
            if (_state != STAT_IDLE)
            {
                return;
            }
            //---------------------------------------------------------------
            //判断是否当前建筑是否自己所有，非自已所有则不响应
            //---------------------------------------------------------------
            BaseBuilding caller = CurrentBuild.gameObject.GetComponent<BaseBuilding>();
            if (null == caller)
            {
                return;
            }
            // Only the player's own buildings can start a drag.
            if (caller.m_BaseData.m_color != BattleManager.Instance.myArmyColor)
            {
                return;
            }

            m_arrowList = new List<GameObject>();
            m_srcBuildList = new List<Transform>();

            _state = STAT_SELECTING;

            GameObject arrow = getOneArrow();
            arrow.transform.position = CurrentBuild.position;
            m_arrowList.Add(arrow);

            m_srcBuildList.Add(CurrentBuild);

        }

        public void MouseUpHandler(Transform CurrentBuild)
        {
            if (_state != STAT_SELECTING)
            {
                return;
            }

            // SceneBg sends null when the release lands on the background; otherwise the stored
            // m_targetBuilding, not CurrentBuild, decides the target.
            if (null == CurrentBuild)
            {
                CancelSelect();
                return;
            }

            if (null == m_targetBuilding)
            {
                CancelSelect();
                return;        
            }

            BaseBuilding targetBuilding = m_targetBuilding.gameObject.GetComponent<BaseBuilding>();

            // Any target not of the player's color is attacked by every source building.
            if (targetBuilding.m_BaseData.m_color != BattleManager.Instance.myArmyColor)
            {
                GameDispatcher.Dispatch<List<Transform>, Transform>("evt_send_atk_armys", m_srcBuildList, m_targetBuilding);
            }
            else if (m_srcBuildList.Count > 1)
            {
                // A hovered own target was also added as a source, so it is removed before the
                // help event goes out.
                m_srcBuildList.Remove(m_targetBuilding);
                
                GameDispatcher.Dispatch<List<Transform>, Transform>("evt_send_hlp_armys", m_srcBuildList, m_targetBuilding);
            }
            else
            {
                // A single source released on an own building returns here without Reset, so the
                // selection and its arrows stay in place.
                return;
            }

            // Reset sets the fields to null but does not clear the dispatched list, so listeners
            // keep the sources they were given.
            Reset();

        }

        public void onStartSelectHandler( Transform CurrentBuild )
        {
            if (_state != STAT_SELECTING)
            {
                return;
            }

            BaseBuilding caller = CurrentBuild.gameObject.GetComponent<BaseBuilding>();
            // The target is recorded before the ownership checks, so hovering an enemy building
            // still makes it the target.
            m_targetBuilding = CurrentBuild;

            if (null == caller)
            {
                return;
            }

            if (caller.m_BaseData.m_color != BattleManager.Instance.myArmyColor)
            {
                return;
            }

            // A building that is already a source gets no second arrow.
            if (m_srcBuildList.IndexOf(CurrentBuild) > -1)
            {
                //only one arrow from source to target
                return;
            }
            
            GameObject arrow = getOneArrow();
            arrow.transform.position = CurrentBuild.position;
            m_arrowList.Add(arrow);
            m_srcBuildList.Add(CurrentBuild);
        }


        public void MouseMoveHandler(Vector3 mousePos)
        {
            if (_state != STAT_SELECTING)
            {
                return;
            }


            for (int i = 0; i < m_arrowList.Count; i++)
            {
                GameObject arrow = m_arrowList[i];

                // Each arrow was placed at its source building, so its position is the drag's
                // origin.
                Vector2 src = new Vector2(arrow.transform.position.x, arrow.transform.position.y);
                Vector2 dest = new Vector2(mousePos.x, mousePos.y);

                float magnitude = Vector2.Distance(src, dest);
                // With the 1.28 base length, a pointer 2.56 units away gives a scale of 2.
                float scale =    magnitude / _tempArrowWidth;
                arrow.transform.localScale = new Vector3(scale, 1, 1);
                // Arrows are created inactive and first appear on the first move.
                arrow.SetActive(true);
                Vector2 direction = dest - src;
                Vector2 refDir = new Vector2(1, 0);
                // Vector2.Angle returns 0 to 180 degrees, so the sign is set from the y
                // difference: a pointer straight below gives 90 and then -90.
                float angle = Vector2.Angle(refDir, direction);
                if (dest.y < src.y)
                {
                    angle = -angle;
                }
                arrow.transform.localEulerAngles = new Vector3(0, 0, angle);

            }
        }

        public void CancelSelect()
        {
            Reset();
        }

        GameObject getOneArrow()
        {
            GameObject retArrow;

            // RIGHT_ARROW is in the scene's download list, so its resource is expected to be
            // loaded by now.
            UnityEngine.Object rs =  Engine.ResourceManager.Instance.GetResource(URLConst.RIGHT_ARROW).MainAsset;

            retArrow = (GameObject)UnityEngine.Object.Instantiate(rs);

            retArrow.SetActive(false);

            retArrow.name = "SendDirArrow_" + arrowIdCounter; 

            arrowIdCounter ++;

            retArrow.layer = LayerMask.NameToLayer("BattleScenLayer");

            _tempArrowWidth = 1.28f;

            return retArrow;
        }

        /// <summary>
        /// 将所有属性重置到空闲状态
        /// </summary>
        void Reset()
        {
            // The arrows are destroyed; the lists are only set to null.
            if (m_arrowList != null)
            {
                foreach (GameObject o in m_arrowList)
                {
                    GameObject.Destroy(o);
                }
            }
           
            m_arrowList = null;
            m_srcBuildList = null;
            _state = STAT_IDLE;
            m_targetBuilding = null;
        }
    }
}
