/*
 * Records and replays soldier movement per route, keyed by source building id, destination
 * building id and place in the squad. For each key, RecordSoldierTickPos appends one frame at a
 * time to parallel lists of x, y and a facing flag. AddSoldierGo queues a GameObject to replay its
 * key's path. After Start, each OnFixUpdated moves every queued soldier one recorded frame, and
 * once the frames run out it calls the soldier's Lua callback and drops it. Reset stops replay and
 * discards all paths and queued soldiers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using game.modules.battle.pathFinding;

// ========================================

namespace game.modules.battle
{
  public class csSoldierGoMgr
  {
    /// <summary>
    /// Ids must stay below 150 and squad places below 9, or array indexing throws; each array holds
    /// 150 × 150 × 9 = 202,500 slots.
    /// </summary>
    public static readonly uint TOTAL_BUILDING_NUM = 150;
    public static readonly uint SQUAD_SOLDIER_NUM = 9;
    public const uint ZERO = 0;

    /// <summary>
    /// OnFixUpdated does nothing until Start sets this; Reset clears it.
    /// </summary>
    bool m_isRunning;
    private static csSoldierGoMgr uniqueInstance;
    private List<float>[,,] m_VecPosXData;
    private List<float>[,,] m_VecPosYData;
    private List<bool>[,,] m_VecFaceDir;
    private LinkedList<SoldierGOData> m_SoldierDataList;
    private SoldierGOData m_tempSoData;


    public csSoldierGoMgr ()
    {
      m_VecPosXData = new List<float>[TOTAL_BUILDING_NUM, TOTAL_BUILDING_NUM, SQUAD_SOLDIER_NUM];
      m_VecPosYData = new List<float>[TOTAL_BUILDING_NUM, TOTAL_BUILDING_NUM, SQUAD_SOLDIER_NUM];
      m_VecFaceDir = new List<bool>[TOTAL_BUILDING_NUM, TOTAL_BUILDING_NUM, SQUAD_SOLDIER_NUM];
      // Null marks a route slot with nothing recorded yet.
      for (uint i = 0; i < TOTAL_BUILDING_NUM; ++i) {
        for (uint j = 0; j < TOTAL_BUILDING_NUM; ++j) {
          for( uint k = 0; k < SQUAD_SOLDIER_NUM; ++ k){
            m_VecPosXData [i, j, k] = null;
            m_VecPosYData [i, j, k] = null;
            m_VecFaceDir [i, j, k] = null;
          }
        }
      }
      m_SoldierDataList = new LinkedList<SoldierGOData> ();
    }

    public static csSoldierGoMgr Instance
    {
      get{
        if (uniqueInstance == null) {
          uniqueInstance = new csSoldierGoMgr();
        }
        
        return uniqueInstance;
      }
    }

    public void Start()
    {
      m_isRunning = true;
    }

    public bool IsFirstSoldierOfSquad(byte srcBBId, byte dstBBId, byte indexInSquad)
    {
      // True whenever no path has been recorded for this key, including after ClearRecordBySrc or
      // Reset.
      if (null == m_VecPosXData[srcBBId, dstBBId, indexInSquad]) {
        return true;
      }
      return false;
    }

    public SoldierGOData AddSoldierGo (GameObject soGO, byte srcBBId, byte dstBBId, byte IndexInSquad, LuaInterface.LuaFunction cbFn)
    {
      SoldierGOData newNode = new SoldierGOData ();
      newNode.go = soGO;
      newNode.cbFn = cbFn;
      newNode.SrcBBId = srcBBId;
      newNode.DstBBId = dstBBId;
      newNode.IndexInSquad = IndexInSquad;
      // Replay begins at recorded frame 1, so frame 0 is never applied.
      newNode.FrameNum = 1;

      m_SoldierDataList.AddLast (newNode);
      return newNode;
    }

    public void RecordSoldierTickPos (GameObject soGO, byte srcBBId, byte dstBBId, byte IndexInSquad, ushort frameNum)
    {
      List<float> xDatas = m_VecPosXData [srcBBId, dstBBId, IndexInSquad];
      List<float> yDatas = m_VecPosYData [srcBBId, dstBBId, IndexInSquad];
      List<bool> fDatas = m_VecFaceDir [srcBBId, dstBBId, IndexInSquad];
      // The first record for a key creates all three lists together, so they stay the same length.
      if (null == xDatas) {
        xDatas = new List<float> ();
        yDatas = new List<float> ();
        fDatas = new List<bool> ();
        m_VecPosXData [srcBBId, dstBBId, IndexInSquad] = xDatas;
        m_VecPosYData [srcBBId, dstBBId, IndexInSquad] = yDatas;
        m_VecFaceDir [srcBBId, dstBBId, IndexInSquad] = fDatas;
      }
      xDatas.Add (soGO.transform.position.x);
      yDatas.Add (soGO.transform.position.y);
      // True only when the local y rotation is exactly 0; replay maps true to ROTATION_FACE_R.
      fDatas.Add (0 == soGO.transform.localEulerAngles.y);
    }

    /// <summary>
    /// Drops every destination and squad place for this source; later recording rebuilds the lists
    /// from empty.
    /// </summary>
    public void ClearRecordBySrc(byte srcBBId)
    {
      for (uint j = 0; j < TOTAL_BUILDING_NUM; ++j) {
        for (uint k = 0; k < SQUAD_SOLDIER_NUM; ++k) {
          m_VecPosXData [srcBBId, j, k] = null;
          m_VecPosYData [srcBBId, j, k] = null;
          m_VecFaceDir [srcBBId, j, k] = null;
        }
      }
    }

    public void OnFixUpdated()
    {
      if (false == m_isRunning) {
        return;
      }
      // The next node is captured before removal, so the walk can continue through the list.
      var currNode = m_SoldierDataList.First;
      while(null != currNode){
        SoldierGOData coIndData = currNode.Value;
        List<float> xDatas = m_VecPosXData [coIndData.SrcBBId, coIndData.DstBBId, coIndData.IndexInSquad];
        List<float> yDatas = m_VecPosYData [coIndData.SrcBBId, coIndData.DstBBId, coIndData.IndexInSquad];
        List<bool> fDatas = m_VecFaceDir [coIndData.SrcBBId, coIndData.DstBBId, coIndData.IndexInSquad];
        // With no recorded path for the route (for example after ClearRecordBySrc), xDatas is
        // null and the soldier's replay ends here.
        if (null == xDatas || coIndData.FrameNum >= xDatas.Count) {
          // The callback runs before the node is removed, so cbFn must not be null.
          coIndData.cbFn.Call ();
          var tempN = currNode.Next;
          m_SoldierDataList.Remove (currNode);
          currNode = tempN;
        } else {
          ushort nFNum = coIndData.FrameNum;
          float sdy = yDatas [nFNum];
          Transform soTrans = coIndData.go.transform;
          soTrans.SetPositionX (xDatas [nFNum]);
          soTrans.SetPositionY (sdy);
          // Depth follows height: y = 2.5 gives z = 0.025.
          soTrans.SetPositionZ (sdy / 100);
          if( fDatas[nFNum] ) {
            soTrans.eulerAngles = PathTool.ROTATION_FACE_R;
          } else {
            soTrans.eulerAngles = PathTool.ROTATION_FACE_L;
          }
          ++nFNum;
          m_tempSoData = currNode.Value;
          m_tempSoData.FrameNum = nFNum;
          // The advanced frame number is written back through the node's Value.
          currNode.Value = m_tempSoData;
          currNode = currNode.Next;
        }
      }
    }

    private void InitPosVec()
    {
      // Returns early only if the arrays were never created.
      if (null == m_VecPosXData) {
        return;
      }
      for (uint i = 0; i < TOTAL_BUILDING_NUM; ++i) {
        for (uint j = 0; j < TOTAL_BUILDING_NUM; ++j) {
          for( uint k = 0; k < SQUAD_SOLDIER_NUM; ++ k){
            m_VecPosXData [i, j, k] = null;
            m_VecPosYData [i, j, k] = null;
            m_VecFaceDir [i, j, k] = null;
          }
        }
      }
    }

    public void Reset ()
    {
      m_isRunning = false;
      // New arrays start with every slot null, so the recorded paths are discarded here.
      m_VecPosXData = new List<float>[TOTAL_BUILDING_NUM, TOTAL_BUILDING_NUM, SQUAD_SOLDIER_NUM];
      m_VecPosYData = new List<float>[TOTAL_BUILDING_NUM, TOTAL_BUILDING_NUM, SQUAD_SOLDIER_NUM];
      m_VecFaceDir = new List<bool>[TOTAL_BUILDING_NUM, TOTAL_BUILDING_NUM, SQUAD_SOLDIER_NUM];
      InitPosVec ();
      m_SoldierDataList.Clear ();
      // Queued soldiers are dropped without their callbacks being called.
      m_SoldierDataList = new LinkedList<SoldierGOData> ();
    }
  }
}
