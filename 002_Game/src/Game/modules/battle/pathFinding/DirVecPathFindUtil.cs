/*
 * Runs step-by-step steering for some soldiers and hands the rest to csSoldierGoMgr.
 * ResetMapRawData builds the base blocked-cell grid, AddBBTransform registers buildings, and
 * GetGridByBuildId derives and caches one grid per destination building. AddSoldierGo queues a
 * Unit for each soldier kept here, SquadEnd gives the queued soldiers their spawn targets, and
 * after Start each OnFixUpdated call runs every unit, records positions for unlimited sources and
 * fires a Lua callback on arrival. Tuning values live in static dictionaries keyed by the
 * PARA_NAME_* constants, and Reset clears the per-battle state.
 */
using System.Linq;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using Game;

namespace game.modules.battle.pathFinding
{
    /// <summary>
    /// Per-soldier record for a unit that is stepped by DirVecPathFindUtil.
    /// </summary>
    public class UnitGOData
    {
        public bool stop = false; //暂停移动
        public GameObject go;
        public LuaInterface.LuaFunction cbFn;
        /// <summary>
        /// Steering object that moves go toward the destination building.
        /// </summary>
        public Unit UnitCO;
        public byte SrcBBId;
        public byte DstBBId;
        public byte IndexInSquad;
        /// <summary>
        /// Starts at 1 and goes up by one per fixed update; passed to the position recorder.
        /// </summary>
        public ushort FrameNum; //帧数

        /// <summary>
        /// When true, this soldier's positions are not recorded.
        /// </summary>
        public bool isRecordLimit;   //记录限制
    }

    public class DirVecPathFindUtil
    {
        /// <summary>
        /// Keys into dictStaticNumPara and dictStaticStrPara, read through GetPara.
        /// </summary>
        public static readonly int PARA_NAME_CONST_SPEED = 1;
        public static readonly int PARA_NAME_ALLIGN_DIS = 2;
        public static readonly int PARA_NAME_SQR_WALK_END_DIS = 3;
        public static readonly int PARA_NAME_ARRIVED_DIS = 4;
        public static readonly int PARA_NAME_MAX_TOTAL_FORCE = 5;
        public static readonly int PARA_NAME_MAX_SPEED = 6;
        public static readonly int PARA_NAME_SCENE_PIXEL_WIDTH = 7;
        public static readonly int PARA_NAME_SCENE_PIXEL_HEIGHT = 8;
        public static readonly int PARA_NAME_MAP_TILE_WIDTH = 9;
        public static readonly int PARA_NAME_MAP_TILE_HEIGHT = 10;
        public static readonly int PARA_NAME_MAP_TILE_SIZE = 11;
        public static readonly int PARA_NAME_LOST_TL_DIS = 12;
        public static readonly int PARA_NAME_MOVE_TO_ALLIGN_POS_MIN_SPD = 13;
        public static readonly int PARA_NAME_OBSTACLE_FORCE_MAX = 14;
        public static readonly int PARA_NAME_OBSTACLE_FORCE_RATE = 15;
        public static readonly int PARA_NAME_TL_OBSTACLE_FORCE_BY_RATE = 16;
        public static readonly int PARA_NAME_TL_PATH_FOLLOW_BY_RATE = 17;
        public static readonly int PARA_NAME_ENTER_MAX_SPD_RATE = 18;
        public static readonly int PARA_NAME_MOVE_TO_ALLIGN_POS_TIME = 19;

        private static DirVecPathFindUtil uniqueInstance;

        // 地图上起始点数组
        private Vector2[,] m_EmitNextWorldPosList;

        /// <summary>
        /// Cached on the first Instance access.
        /// </summary>
        static csSoldierGoMgr csSoldierGoMgrInstance;

        public static System.Collections.Generic.Dictionary<int, float> dictStaticNumPara;
        public static System.Collections.Generic.Dictionary<int, string> dictStaticStrPara;

        /// <summary>
        /// Base grid of blocked cells built by ResetMapRawData; every per-building grid is derived
        /// from it.
        /// </summary>
        Grid mTheOnlyGrid;  //基本地图

        Dictionary<int, Grid> mDictGrid; //建筑为中心的各种地图 <建筑Id，地图数据>
        Dictionary<int, Transform> mDictDstBBTransform; //建筑为中心 <建筑Id, Tranfrom>

        /// <summary>
        /// Units stepped here until they arrive.
        /// </summary>
        LinkedList<UnitGOData> mSoldierDataList;
        bool m_isRunning;
        /// <summary>
        /// Units added since the last SquadEnd, waiting for their spawn targets.
        /// </summary>
        List<UnitGOData> m_TempUnitGODataList;

        LinkedList<GameObject> m_BlockSpriteList;

        /// <summary>
        /// Source building ids whose soldiers are not recorded; missing ids count as false.
        /// </summary>
        protected Dictionary<byte, bool> srcBBRecordLimits = new Dictionary<byte, bool>();

        /// <summary>
        /// The array is sized TOTAL_BUILDING_NUM in each dimension, so building ids used as indexes
        /// must be below that.
        /// </summary>
        public DirVecPathFindUtil()
        {
            m_isRunning = false;
            this.mDictDstBBTransform = new Dictionary<int, Transform>();
            this.mDictGrid = new Dictionary<int, Grid>();
            this.mSoldierDataList = new LinkedList<UnitGOData>();
            this.m_TempUnitGODataList = new List<UnitGOData>(PathTool.HEADCNT_PER_SQUAD);
            this.m_EmitNextWorldPosList = new Vector2[csSoldierGoMgr.TOTAL_BUILDING_NUM, csSoldierGoMgr.TOTAL_BUILDING_NUM];
        }

        /// <summary>
        /// Lazily created singleton; the first access also caches csSoldierGoMgr.Instance, which
        /// the other methods use.
        /// </summary>
        public static DirVecPathFindUtil Instance
        {
            get
            {
                if (uniqueInstance == null)
                {
                    uniqueInstance = new DirVecPathFindUtil();
                    csSoldierGoMgrInstance = csSoldierGoMgr.Instance;
                }
                return uniqueInstance;
            }
        }

        /// <summary>
        /// Creates the dictionary on first use and overwrites any earlier value for the same key.
        /// </summary>
        public static void InitStaticParaNum(int type, float value)
        {
            if (DirVecPathFindUtil.dictStaticNumPara == null)
            {
                DirVecPathFindUtil.dictStaticNumPara = new Dictionary<int, float>();
            }
            DirVecPathFindUtil.dictStaticNumPara[type] = value;
        }

        public static float GetPara(int pType)
        {
            // Throws if the dictionary was never created or the key was never set.
            return DirVecPathFindUtil.dictStaticNumPara[pType];
        }

        public static void InitStaticParaString(int type, string value)
        {
            if (DirVecPathFindUtil.dictStaticStrPara == null)
            {
                DirVecPathFindUtil.dictStaticStrPara = new Dictionary<int, string>();
            }
            DirVecPathFindUtil.dictStaticStrPara[type] = value;
        }

        /// <summary>
        /// Splits the comma-separated map into one cell per token and passes row and column counts
        /// on to Grid. Any token other than "0" is blocked, so "0,1,0,2" gives free, blocked, free,
        /// blocked. Replaces the base grid but leaves already cached per-building grids as they
        /// are.
        /// </summary>
        public void ResetMapRawData(string blockRawData, int rowNum, int colNum)
        {
            char[] delimiterChars = { ',' }; //识别逗号
            string[] strMapRaw = blockRawData.Split(delimiterChars);

            List<bool> lstMapData = new List<bool>(rowNum * colNum);
            for (int i = 0, cnt = strMapRaw.Count(); i < cnt; i++)
            {
                if (strMapRaw[i] != "0")
                {
                    lstMapData.Add(true);
                }
                else
                {
                    lstMapData.Add(false);
                }
            }

            this.mTheOnlyGrid = new Grid(rowNum, colNum, lstMapData);
        }

        /// <summary>
        /// Returns the cached grid for a building or builds it from the base grid and the
        /// building's transform; returns null if the building was never registered. ResetMapRawData
        /// must have run first.
        /// </summary>
        public Grid GetGridByBuildId(int BuildId)
        {
            if (this.mDictGrid.ContainsKey(BuildId))
            {
                return this.mDictGrid[BuildId];
            }
            Transform dsTransform = null;
            if (this.mDictDstBBTransform.ContainsKey(BuildId))
            {
                dsTransform = this.mDictDstBBTransform[BuildId];
                Grid newGrid = new Grid(this.mTheOnlyGrid, dsTransform);
                mDictGrid[BuildId] = newGrid;
                return newGrid;
            }
            return null;
        }

        public void OnFixUpdated()
        {
            if (!m_isRunning)
                return;

            // The next node is read before Remove, since a removed LinkedListNode no longer links
            // to its neighbours.
            LinkedListNode<UnitGOData> curNode = this.mSoldierDataList.First;
            while (curNode != null)
            {
                UnitGOData data = curNode.Value;
                Unit unitCo = data.UnitCO;
                // Stopped units keep their place and their frame count is not advanced.
                if (unitCo.stopWalk)
                {
                    curNode = curNode.Next;
                    continue;
                }
                
                unitCo.Run();

                if (!data.isRecordLimit)
                {
                    csSoldierGoMgrInstance.RecordSoldierTickPos(data.go, data.SrcBBId, data.DstBBId, data.IndexInSquad, data.FrameNum);
                }
                data.FrameNum++;
                // On arrival the Lua callback runs and the unit leaves the list.
                if (unitCo.IsArrived())
                {
                    data.cbFn.Call();
                    LinkedListNode<UnitGOData> nextNode = curNode.Next;
                    mSoldierDataList.Remove(curNode);
                    curNode = nextNode;
                }
                else
                {
                    curNode = curNode.Next;
                }
            }
         
            // csSoldierGoMgr gets its own tick after every stepped unit has moved.
            csSoldierGoMgrInstance.OnFixUpdated();
        }

        public void AddBBTransform(int dstBBId, Transform dstTransform)
        {
            this.mDictDstBBTransform[dstBBId] = dstTransform;
        }

        /// <summary>
        /// Only the first soldier of a squad is stepped here, unless the source building is
        /// record-limited, in which case every soldier is; all others go to csSoldierGoMgr with
        /// their callback. The destination must have been registered with AddBBTransform.
        /// </summary>
        public void AddSoldierGo(GameObject soGO, Transform TLTransform
            , byte srcBBId, byte dstBBId, byte IndexInSquad, float speed, float maxSpeed, LuaFunction cbFn)
        {
            bool isRecordLimit = CheckRecordLimitBySrc(srcBBId);
            if (csSoldierGoMgrInstance.IsFirstSoldierOfSquad(srcBBId, dstBBId, IndexInSquad) == false
                && !isRecordLimit)
            {
                csSoldierGoMgrInstance.AddSoldierGo(soGO, srcBBId, dstBBId, IndexInSquad, cbFn);
                return;
            }
            UnitGOData soData = new UnitGOData();
            soData.stop = false;
            soData.go = soGO;
            soData.cbFn = cbFn;
            Grid pathGrid = this.GetGridByBuildId(dstBBId);
            // Throws if dstBBId has no registered transform.
            soData.UnitCO = new Unit(soGO.transform, TLTransform, this.mDictDstBBTransform[dstBBId], IndexInSquad, pathGrid, speed, maxSpeed);
            soData.UnitCO.stopWalk = false;
            soData.SrcBBId = srcBBId;
            soData.DstBBId = dstBBId;
            soData.isRecordLimit = isRecordLimit;
            soData.IndexInSquad = IndexInSquad;
            soData.FrameNum = 1;

            mSoldierDataList.AddLast(soData);
            // Kept for the next SquadEnd.
            m_TempUnitGODataList.Add(soData);
        }

        public void SetRecordLimitBySrc(byte srcBBId, bool isRecord)
        {
            srcBBRecordLimits[srcBBId] = isRecord;
        }

        public bool CheckRecordLimitBySrc(byte srcBBId)
        {
            bool isLimit = false;
            srcBBRecordLimits.TryGetValue(srcBBId, out isLimit);
            return isLimit;
        }

        public void ClearRecordBySrc(byte srcBBId)
        {
            csSoldierGoMgrInstance.ClearRecordBySrc(srcBBId);
        }

        public void StopMyUnit(GameObject soGO, bool isStop)
        {
        }

        /// <summary>
        /// Lists every other registered building with its distance on the destination's grid,
        /// nearest first.
        /// </summary>
        public List<KeyValuePair<int, float>> GetNeighbourListSortByDis(byte dstBBId)
        {
            List<KeyValuePair<int, float>> lstDis2Build = new List<KeyValuePair<int, float>>();
            Grid pathGrid = this.GetGridByBuildId(dstBBId);
            foreach (KeyValuePair<int, Transform> kv in this.mDictDstBBTransform)
            {
                if (kv.Key == dstBBId)
                    continue;

                float fDis = pathGrid.GetDistance(kv.Value);
                lstDis2Build.Add(new KeyValuePair<int, float>(kv.Key, fDis));
            }
            lstDis2Build.Sort(CompareDisNode);
            return lstDis2Build;
        }

        // 由代码接管参数，分出每个g boid的参数，并设置到alignng pos
        public void SquadEnd(int srcBBId, int dstBBId)
        {
            // Nothing to do when no soldier was added since the last call.
            if (m_TempUnitGODataList.Count <= 0)
                return;
            UnitGOData firstGo = m_TempUnitGODataList[0];
            Vector2 orgBoidPos = (Vector2)firstGo.UnitCO.mTransform.position;

            // A zero vector marks an unset pair; the first squad between two buildings stores the
            // second world position of its first unit's path, and later squads reuse it.
            if (m_EmitNextWorldPosList[srcBBId, dstBBId].sqrMagnitude == 0)
            {
                m_EmitNextWorldPosList[srcBBId, dstBBId] = firstGo.UnitCO.getPathWorldPosList()[1];
            }
            Vector2 emitNextPos = m_EmitNextWorldPosList[srcBBId, dstBBId];

            // Spawn positions come from the first unit's position, its grid and that cached point;
            // each unit takes the entry at its IndexInSquad, so the list must be at least that
            // long.
            List<Vector2> emitPosList = PathTool.GenEmitPosList(orgBoidPos, firstGo.UnitCO.mMyPathGrid, emitNextPos);
            for (int i = 0, cnt = m_TempUnitGODataList.Count; i < cnt; i++)
            {
                UnitGOData go = m_TempUnitGODataList[i];
                go.UnitCO.mNextTargetPos = emitPosList[go.IndexInSquad];
                go.UnitCO.SetMoveState(Unit.SHAPE_STATE_EMITING);
            }
            // Cleared so the next squad starts a fresh batch.
            m_TempUnitGODataList.Clear();
        }

        /// <summary>
        /// OnFixUpdated does nothing until this is called.
        /// </summary>
        public void Start()
        {
            m_isRunning = true;
            csSoldierGoMgrInstance.Start();
        }

        /// <summary>
        /// Debug view that places a block40 sprite on every blocked cell. With DstBBId 0 it draws
        /// the first grid the dictionary enumerates, keeping the base grid when none exist; any
        /// other id must already have a grid. Rows and columns come from the base grid.
        /// </summary>
        public void DisplayBlockMap(int DstBBId = 0)
        {
            this.m_BlockSpriteList = new LinkedList<GameObject>();
            int rowNum = this.mTheOnlyGrid.mNumRows;
            int colNum = this.mTheOnlyGrid.mNumColumns;
            Texture2D t2d = Resources.Load("block40") as Texture2D;
            Rect rectT2d = new Rect(0, 0, t2d.width, t2d.height);
            Vector2 pivot = new Vector2(0.5f, 1.0f);
            int t2wid = t2d.width;
            int t2hei = t2d.height;
            Vector2 UnityPos;
            Grid theGrid = this.mTheOnlyGrid;
            int DstBuildId = DstBBId;
            if (DstBBId == 0)
            {
                foreach (var kv in this.mDictGrid)
                {
                    DstBuildId = kv.Key;
                    theGrid = kv.Value;
                    break;
                }
            }
            else
            {
                theGrid = this.mDictGrid[DstBBId];
            }
            if (theGrid == null)
            {
                UnityEngine.Debug.Log("not grid find:" + DstBuildId);
            }

            for (int r = 0; r < rowNum; r++)
            {
                for (int c = 0; c < colNum; c++)
                {
                    var cell = theGrid.GetCell(r, c);
                    if (!cell.mbIsBlocked)
                        continue;

                    GameObject g = new GameObject();
                    g.layer = 9;
                    SpriteRenderer spr = g.AddComponent<SpriteRenderer>();
                    spr.sprite = Sprite.Create(t2d, rectT2d, pivot);
                    UnityPos.x = c;
                    UnityPos.y = r;
                    // Converts the cell's column and row into a world position in place.
                    theGrid.GridIdx2UnityPos(ref UnityPos);
                    Extensions.SetPositionX(g.transform, UnityPos.x);
                    Extensions.SetPositionY(g.transform, UnityPos.y);
                    this.m_BlockSpriteList.AddLast(g);
                }
            }
        }

        /// <summary>
        /// Destroys the sprites made by DisplayBlockMap; does nothing if it never ran.
        /// </summary>
        public void HideBlockMap()
        {
            if (this.m_BlockSpriteList == null)
            {
                return;
            }
            int count = this.m_BlockSpriteList.Count();
            for (var curNode = this.m_BlockSpriteList.First; curNode != null; curNode = curNode.Next)
            {
                GameObject.Destroy(curNode.Value);
            }
            m_BlockSpriteList.Clear();
        }

        /// <summary>
        /// Clears per-battle state and resets csSoldierGoMgr; the base grid, static parameters and
        /// block sprites are kept.
        /// </summary>
        public void Reset()
        {
            m_isRunning = false;
            this.mDictDstBBTransform = new Dictionary<int, Transform>();
            this.mDictGrid = new Dictionary<int, Grid>();
            this.mSoldierDataList = new LinkedList<UnitGOData>();
            this.m_EmitNextWorldPosList = new Vector2[csSoldierGoMgr.TOTAL_BUILDING_NUM, csSoldierGoMgr.TOTAL_BUILDING_NUM];
            this.m_TempUnitGODataList.Clear();
            srcBBRecordLimits.Clear();
            csSoldierGoMgrInstance.Reset();
        }

        /// <summary>
        /// Orders ascending by distance.
        /// </summary>
        private static int CompareDisNode(KeyValuePair<int, float> obj1, KeyValuePair<int, float> obj2)
        {
            return obj1.Value.CompareTo(obj2.Value);
        }
    }
}
